/*
 * Fades two child meshes in and out by animating the alpha of their shared tint colour, and spins
 * the two children opposite ways. Show resets alpha to 0 and starts the Showing state. Update
 * raises alpha until the item holds at full, while Dismiss starts a fade-out after which Update
 * deactivates the object.
 */
using UnityEngine;

public class LightItem : MonoBehaviour
{
    private Transform[] transforms;
    private Vector3 dir1;
    private Vector3 dir2;

    private Color color;

    CLightState lightState;

    private Material[] _mat;
    /// <summary>
    /// Built on first access from the first two children's shared materials, so every renderer
    /// using those materials gets the same tint.
    /// </summary>
    private Material[] mat
    {
        get
        {
            if (_mat == null)
            {
                _mat = new Material[2];
                _mat[0] = transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial;
                _mat[1] = transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial;
            }
            return _mat;
        }
    }

    float alpha;

    void Awake()
    {
        color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
        dir1 = new Vector3(0, 10, 0);
        dir2 = new Vector3(0, -10, 0);
        transforms = new Transform[2];
        transforms[0] = transform.GetChild(0);
        transforms[1] = transform.GetChild(1);

        if (transforms[0] == null || transforms[1] == null)
        {
            Debug.LogError("Error");
        }
    }

    public void Show()
    {
        AudioManager.INSTANCE.Play("light_sound");
        gameObject.SetActive(true);
        lightState = CLightState.Showing;
        alpha = 0;
        color.a = alpha;
        mat[0].SetColor("_TintColor", color);
        mat[1].SetColor("_TintColor", color);
    }

    public void Dismiss()
    {
        lightState = CLightState.Dismissing;
    }

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        switch (lightState)
        {
            case CLightState.Showing:
                // Fades in at 2 per second, so a full fade takes half a second; alpha is clamped
                // to 1 once it overshoots.
                alpha += 2.0f * Time.deltaTime;
                if (alpha > 1)
                {
                    lightState = CLightState.Show;
                    alpha = 1.0f;
                }
                color.a = alpha;
                break;
            case CLightState.Show:
                break;
            case CLightState.Dismissing:
                // Fades out at half the fade-in speed, taking one second from full alpha.
                alpha -= Time.deltaTime;
                if (alpha < 0)
                {
                    lightState = CLightState.Dismiss;
                    alpha = 0;
                }
                color.a = alpha;
                break;
            case CLightState.Dismiss:
                // Reached on the frame after the fade-out ends; parking the state at NULL keeps
                // this from repeating.
                gameObject.SetActive(false);
                lightState = CLightState.NULL;
                break;
            case CLightState.NULL:
                break;
        }
        mat[0].SetColor("_TintColor", color);
        mat[1].SetColor("_TintColor", color);
        // The children spin at 10 degrees per second about Y in opposite directions every frame,
        // whatever the state.
        transforms[0].Rotate(dir1 * Time.deltaTime);
        transforms[1].Rotate(dir2 * Time.deltaTime);
	}
}
