/*
 * Plays a mesh as a sprite sheet of width by height cells, stepping to the next cell every
 * interval seconds, and fades its material alpha on Show and Hide. Awake copies the shared mesh
 * into a new mesh and keeps its original UVs. Each step maps those original UVs into the current
 * cell.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ReadyMenuLightning : MonoBehaviour {
	public int width;
	public int height;
	public float interval = 0.1f;
	public bool isVertical;

	private Vector2[] originalUv;
	private Vector2[] needUV;
	private Color[] originalColor;

	private MeshFilter filter;

	private int currentX;
	private int currentY;

	private float lastTime;

	private TweenMatAlpha alphaTweener;
	
	void Awake() {
		MeshRenderer renderer = GetComponent<MeshRenderer>();
		
		currentX = 0;
		currentY = 0;
		
		filter = GetComponent<MeshFilter>();
		// Each step remaps from these stored originals, not from the previous step's values, so
		// the cell offsets never compound.
		needUV = filter.sharedMesh.uv;
		originalUv = new Vector2[needUV.Length];
		for(int i = 0; i < needUV.Length; i++) {
			originalUv[i] = needUV[i];
		}
		
		Mesh mesh = new Mesh();
		Mesh smesh = filter.sharedMesh;
		Vector3[] nvertices = new Vector3[smesh.vertices.Length];
		Vector2[] nuv = new Vector2[smesh.uv.Length];
		int[] ntriangles = new int[smesh.triangles.Length];

		originalColor = smesh.colors;
		for(int i = 0; i < nvertices.Length; i++) {
			nvertices[i] = smesh.vertices[i];
		}
		for(int i = 0; i < nuv.Length; i++) {
			nuv[i] = smesh.uv[i];
		}
		for(int i = 0; i < ntriangles.Length; i++) {
			ntriangles[i] = smesh.triangles[i];
		}

		mesh.vertices = nvertices;
		mesh.uv = nuv;
		mesh.triangles = ntriangles;
		mesh.colors = originalColor;
		filter.mesh = mesh;

		ChangeUV(1, 0);
	}
	
	/// <summary>
	/// Cells advance left to right, move to the next row at the end of a row, and wrap back to the
	/// first row after the last.
	/// </summary>
	private void ChangeNext() {
		currentX++;
		if(currentX >= width) {
			currentX = 0;
			currentY++;
		}
		if(currentY >= height) {
			currentY = 0;
		}
		ChangeUV(currentX, currentY);
	}
	
	private void ChangeUV(int x, int y) {
		// Rows count down from the top of the texture. E.g. width 4, height 2 and cell (1,0) give
		// a cell size of 0.25 by -0.5, so original UV (0,0) maps to (0.25,1) and (1,1) maps to
		// (0.5,0.5). With isVertical set, the original u and v swap roles.
		float itemWidth = 1.0f / (1.0f * width);
		float itemHeight = -1.0f / (1.0f * height);
		
		int vCount = filter.sharedMesh.vertices.Length;
		float curX = x * itemWidth;
		float curY = 1 + y * itemHeight;
		for(int i = 0; i < vCount; i++) {
			if(isVertical) {
				needUV[i].Set(curX + originalUv[i].y * itemWidth, curY + originalUv[i].x * itemHeight);
			} else {
				needUV[i].Set(curX + originalUv[i].x * itemWidth, curY + originalUv[i].y * itemHeight);
			}
		}
		filter.sharedMesh.uv = needUV;
	}
	
	void Update() {
		if((Time.time - lastTime) > interval) {
			ChangeNext();
			lastTime = Time.time;
		}
	}

	private void CheckTweener() {
		if(alphaTweener == null) {
			alphaTweener = gameObject.AddComponent<TweenMatAlpha>();
		}
		
		// Show fades in from 0 to 1 over 0.4s after a 0.2s delay, and Hide plays the same tween
		// backwards with a 0.2s duration.
		alphaTweener.from = 0;
		alphaTweener.to = 1.0f;
		alphaTweener.delay = 0.2f;
		alphaTweener.duration = 0.4f;
	}
	
	public void Show() {
		CheckTweener();

		gameObject.SetActive(true);
		alphaTweener.duration = 0.4f;
		alphaTweener.ResetFactor();
		alphaTweener.ResetStart();
		alphaTweener.Play(true);
	}
	
	public void Hide() {
		CheckTweener();
		
		alphaTweener.duration = 0.2f;
		alphaTweener.Play(false);
	}
}
