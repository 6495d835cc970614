/*
 * Shows a floating text label by restarting every UITweener on the object, then hides the object
 * when the last tweener in the fetched array finishes, so Show can replay it any number of times.
 */
using UnityEngine;


public class CBuyBulletParticle : MonoBehaviour
{
    UILabel label;
    UITweener[] tweener;
    void Awake()
    {
        tweener = Helper.GetComponents<UITweener>(gameObject);
        label = Helper.GetComponent<UILabel>(gameObject);
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show(string text)
    {
        gameObject.SetActive(true);
        label.text = text;
        int count = tweener.Length;
        for (int i = 0; i < count; i++)
        {
            tweener[i].ResetFactor();
            tweener[i].ResetStart();
            tweener[i].Play(true);
        }
        // Needs at least one tweener on the object.
        tweener[count - 1].onFinished = delegate (UITweener ui) { gameObject.SetActive(false); };
    }
}
