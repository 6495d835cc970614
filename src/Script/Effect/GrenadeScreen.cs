/*
 * Plays a staggered burst of sprite animations over the screen. show hides each sprite and moves
 * it to a random point from the background camera with a random scale and rotation. Update then
 * reveals and plays one sprite at a time, 0.1–0.2 seconds apart. When the last sprite's sequence
 * ends, the whole object hides and isShow is cleared.
 */
using UnityEngine;
using System;

public class GrenadeScreen : MonoBehaviour
{

    public SeperateAnimationSingle[] sprites;

    float time;
    int index;
    public Action actionMiddle;
    public bool isShow;
    public void Awake()
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].gameObject.SetActive(false);
            sprites[i].SetDefaultTimeFrames();
        }

        isShow = false;
        gameObject.SetActive(false);
    }

    public void show(System.Action pactionMiddle)
    {
        gameObject.SetActive(true);
        actionMiddle = pactionMiddle;
        time = 0;
        index = 0;
        for (int i = 0; i < sprites.Length; i++)
        {
            float scale = UnityEngine.Random.Range(5f, 6);
            sprites[i].gameObject.SetActive(false);
            sprites[i].transform.localScale = new Vector3(scale, scale, scale);
            Vector3 v3 = sprites[i].transform.position;
            Vector3 randomPosition = 
                SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.RandomPosition();
            v3.x = randomPosition.x;
            v3.y = randomPosition.y;
            // Depth follows scale, e.g. scale 5.5 gives z = -709.5, so every sprite sits at a
            // slightly different depth.
            v3.z = -704f - scale;
            sprites[i].transform.position = v3;
            sprites[i].transform.localRotation = Quaternion.Euler(new Vector3(0,0,UnityEngine.Random.Range(0f,360f)));
            var tmpSprite = sprites[i];

            // Only the last sprite's end callback hides the whole screen; the others hide just
            // themselves.
            if( i == (sprites.Length-1))
            {
                tmpSprite.delegateSequenceEnd = s =>{
                   
                    tmpSprite.gameObject.SetActive(false);
                    isShow = false;
                    gameObject.SetActive(false);
                    
                };
            }
            else
            {
                tmpSprite.delegateSequenceEnd = s =>{
                    tmpSprite.gameObject.SetActive(false);
                };
            }
            // actionMiddle runs once, during the first pass, before any sprite has started
            // playing.
            if (i == 0 && actionMiddle != null)
            {
                actionMiddle();
            }
        }
    }

    public void dismiss()
    {
    }

    void Update()
    {
        time -= Time.deltaTime;
        // show resets time to 0, so the first sprite appears on the next frame; playback stops
        // once index reaches sprites.Length.
        if (time <= 0 && index < sprites.Length)
        {
            sprites[index].gameObject.SetActive(true);
            sprites[index].Play("r", SpriteAnimation.PlayMode.kPlayForward);
            time = UnityEngine.Random.Range(0.1f, 0.2f);
            index ++ ; 
        }
    }
}
