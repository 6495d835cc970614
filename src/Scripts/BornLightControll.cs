/*
 * Spawn flicker. Show activates the object at a position. Every 0.1 seconds, Update sets each
 * child sprite's alpha from one of three shared sequences and advances one step. After the last
 * step, which is alpha 0, the object returns to the pool.
 */
using UnityEngine;

public class BornLightControll : MonoBehaviour
{
	private Sprite[] bg;
	/// <summary>
	/// Three 13-step alpha sequences, built in the first Awake and shared by all instances.
	/// </summary>
	private static float[][] alphas;
	public int index;
	private float lastTime;
	private CShowDismissState state;

	private void Awake()
	{
		if (BornLightControll.alphas == null)
		{
			BornLightControll.alphas = new float[3][];
			BornLightControll.alphas[0] = new float[]
			{
				0.1f,
				0.1f,
				0.1f,
				0.3f,
				0.5f,
				0.4f,
				0.1f,
				0.4f,
				0.6f,
				0.1f,
				0.4f,
				0.7f,
				0f
			};
			BornLightControll.alphas[1] = new float[]
			{
				0.4f,
				0.1f,
				0.2f,
				0.1f,
				0.6f,
				0.4f,
				0.2f,
				0.4f,
				0.7f,
				0.1f,
				0.2f,
				0.3f,
				0f
			};
			BornLightControll.alphas[2] = new float[]
			{
				0.3f,
				0.2f,
				0.1f,
				0.1f,
				0.1f,
				0.2f,
				0.2f,
				0.3f,
				0.4f,
				0.5f,
				0.8f,
				0.1f,
				0f
			};
		}
		this.state = CShowDismissState.Dismiss;
		Component[] components = Helper.GetComponents(base.gameObject, typeof(Sprite));
		int count = components.Length;
		this.bg = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			this.bg[i] = (components[i] as Sprite);
		}
	}

	private void Start()
	{
	}

	public void Show(Vector3 position)
	{
		base.gameObject.SetActive(true);
		base.transform.position = position;
		this.state = CShowDismissState.Show;
		this.index = 0;
	}

	private void Update()
	{
		if (this.state == CShowDismissState.Show)
		{
			if (Time.time - this.lastTime > 0.1f)
			{
				this.lastTime = Time.time;
				int row = 0;
				for (int i = 0; i < this.bg.Length; i++)
				{
					// Sprites take rows in turn: sprite 0 uses row 0, sprite 2 row 2, and sprite 3
					// row 0 again.
					this.bg[i].SetColor(1f, 1f, 1f, BornLightControll.alphas[row][this.index]);
					row++;
					row %= BornLightControll.alphas.Length;
				}
				this.index++;
				// Row 0's length serves for all rows, each of which holds 13 steps.
				if (this.index >= BornLightControll.alphas[0].Length)
				{
					this.state = CShowDismissState.Dismiss;
					this.index = 0;
					Pool.INSTANCE.Free(base.gameObject);
				}
			}
		}
	}
}
