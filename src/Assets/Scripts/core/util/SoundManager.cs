/*
 * Declares an empty sound manager with only a no-argument constructor.
 */
using UnityEngine;

public class SoundManager {

    public SoundManager()
    {
        
    }
}
