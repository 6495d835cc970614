/*
 * Flashes a slot background. SetPass jumps to full alpha and Update fades it at 2 per second down
 * to 0.2, which takes about 0.4 s. SetChosen holds the background at full alpha until
 * ReleaseChosen.
 */
using UnityEngine;

public class SlotMenuItem : MonoBehaviour {
    private const float minAlpha = 0.2f;
    private const float maxAlpha = 1f;
    private const float fadeSpeed = 2f;
    private const float chosenFadeSpeed = 2f;

    public SlotItemType type;
	public int num;
	public int weight;

    public UISprite bgSprite;
    public UISprite iconSprite;
    public UILabel numLabel;

	private bool isAnim;
	private bool isChosenAnim;
	private int chosenDir = -1;

    void Awake() {
		bgSprite.alpha = minAlpha;
    }

	public void Refresh(){

	}

    void Update() {
		// Being chosen takes priority, so a pass fade is frozen at full alpha while the slot is
		// chosen.
		if (isChosenAnim) {
			bgSprite.alpha = maxAlpha;
		} else if (isAnim) {
			float alpha = bgSprite.alpha;
			
			alpha = Mathf.Clamp(alpha - fadeSpeed * Time.smoothDeltaTime, minAlpha, maxAlpha);
			bgSprite.alpha = alpha;
			if (alpha <= minAlpha) {
				isAnim = false;
			}
		}
    }

	public void SetPass(){
		isAnim = true;
		bgSprite.alpha = maxAlpha;
	}

	public void SetChosen(){
		isChosenAnim = true;
		bgSprite.alpha = maxAlpha;
		chosenDir = -1;
	}

	public void ReleaseChosen(){
		isChosenAnim = false;
		bgSprite.alpha = minAlpha;
	}
}
