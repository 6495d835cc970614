/*
 * Fades the camera image by blitting every frame through a screen-color material whose _Alpha this
 * component animates. Out runs alpha from 1 to 0 and In runs it from 0 to 1, each taking about one
 * second of scaled time. At the end of a fade, endLis is called once and cleared.
 */
using UnityEngine;

public class CameraFadeInOut : MonoBehaviour {
	Material mat;
	public CShowDismissState state;
	float alpha;
	public System.Action endLis;
	public Transform root;
	
	void Awake () {
		mat = new Material(Shader.Find("lanrinix/ScreenColor"));
		state = CShowDismissState.NULL;
		alpha = 1f;
	}
	
	void Start () {

	}
	
	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		Graphics.Blit (src, dest, mat);
	}
	
	// Update is called once per frame
	void Update () {
		switch (state) {
		case CShowDismissState.NULL:
			break;
		case CShowDismissState.Dismissing:
			alpha -= Time.deltaTime;
			if(alpha < 0 ){
				alpha = 0;
				if(this.endLis != null)
				{
					this.endLis();
					this.endLis = null;
				}
				ChangeState(CShowDismissState.Dismiss);
			}else{
				mat.SetFloat("_Alpha" , alpha);
			}
			break;
		case CShowDismissState.Showing:
			alpha += Time.deltaTime;
			if(alpha > 1){
				if(this.endLis != null)
				{
					this.endLis();
					this.endLis = null;
				}
				alpha = 1;
				ChangeState(CShowDismissState.Show);
			}else{
				mat.SetFloat("_Alpha" , alpha);
			}
			break;
		default:
			break;
		}
	}
	
	/**
	 * 几个单词的含义
	 * dismiss实际上就是通过alpha 值 0 - 1的变化
	 * 实际上也就是技能中的UIFade的三个参数
	 * 
	 * 1. NULL 初始状态
	 * 2. Dismissing 渐渐消失,
	 * 3. Showing 渐渐显示
	 *
	 * */
	
	public void Out()
	{
		this.enabled = true;
		alpha = 1;
		ChangeState (CShowDismissState.Dismissing);
		// Calling Update directly applies the first fade step in the same frame the fade is
		// requested.
		Update ();
	}
	
	public void In()
	{
		this.enabled = true;
		alpha = 0;
		ChangeState (CShowDismissState.Showing);
		Update ();
	}
	
	public void ChangeState(CShowDismissState newState)
	{
		state = newState;
	}
}
