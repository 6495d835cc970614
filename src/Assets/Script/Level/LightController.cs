/*
 * Cycles a set of LightItem objects backwards: it hides them all, shows the last one, then every
 * two seconds fades the current one out and the previous one in.
 */
using UnityEngine;

public class LightController : MonoBehaviour
{
    public LightItem[] items;

    private int currentIndex;
    private float eclipsTime;
    void Awake()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        currentIndex = items.Length - 1;
        items[currentIndex].Show();
    }

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        eclipsTime += Time.deltaTime;
        if (eclipsTime > 2)
        {
            eclipsTime = 0;
            items[currentIndex].Dismiss();
            currentIndex--;
            // Wraps around, so with 3 items the order runs 2, 1, 0, 2.
            if (currentIndex < 0)
            {
                currentIndex = items.Length - 1;
            }
            items[currentIndex].Show();
        }
	}
}
