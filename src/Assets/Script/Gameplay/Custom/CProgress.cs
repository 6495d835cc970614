/*
 * Draws a horizontal progress bar by scaling the foreground sprite's x to a fraction of the
 * background's width, and hides the foreground entirely at zero.
 */
using UnityEngine;

public class CProgress : MonoBehaviour
{
    public UISprite spritebg;
    public UISprite spritefg;
    public float rightBorder;
    float scale;
    public float percent;
    void Awake()
    {
        scale = spritebg.transform.localScale.x;
    }
    public void SetProgress(float p)
    {
        if (p <= 0)
            p = 0;
        else if (p > 1)
        {
            p = 1;
        }
        percent = p;
        if (p == 0)
            spritefg.gameObject.SetActive(false);
        else
        {
            spritefg.gameObject.SetActive(true);
            Vector3 scaleBg = spritebg.transform.localScale;
            Vector3 scaleFg = spritefg.transform.localScale;
            // The width is the background x scale minus 3, times p: a background of 103 at p 0.5
            // gives 50.
            scaleFg.x = p * (scaleBg.x-3f);
            spritefg.transform.localScale = scaleFg;
        }
    }
}
