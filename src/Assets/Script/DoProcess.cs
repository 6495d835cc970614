/*
 * Declares a callback type that receives an ItemController and an integer index.
 */
using UnityEngine;

public delegate void DoProcess(ItemController controller,int index);
