using UnityEngine;

// The script of the "_movie" scene: shows the cinematic's words a page ('|') at a time, then goes on to the menu.
public class MovieController : MonoBehaviour
{
	public static CinemaBgType type;
	public static string words = string.Empty;
	public static MovieFrom movieFrom = MovieFrom.MovieFromNull;

	public UILabel label;
	public float pageTime = 3f;

	private string[] pages;
	private int page;
	private float time;

	void Start()
	{
		pages = words.Split('|');
		label.text = pages[0];
	}

	void Update()
	{
		time += Time.deltaTime;
		if (time < pageTime)
		{
			return;
		}
		time = 0;
		page++;
		if (page < pages.Length)
		{
			label.text = pages[page];
		}
		else
		{
			LoadingScene.ShowLoadLevel("_menu");
		}
	}
}
