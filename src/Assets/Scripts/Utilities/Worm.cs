/*
 * Draws a group of worm-like ribbons as one procedural mesh that follows this object. In Start,
 * each of 20 ParticalEntry records takes a fixed slice of 6 Element nodes, which become 12
 * vertices, along with its own triangle indices. A child object is created to hold the mesh. In
 * Update, a dead entry may be respawned, and the mesh vertices, UVs and colors are rebuilt from
 * the nodes. LateUpdate then moves each live entry's nodes and keeps the live count up to date.
 * The entries share the elements array with Worm, so both sides must keep the same slice layout.
 */
using UnityEngine;

public class Worm : MonoBehaviour
{
	public Vector3[] vertexs;
	public int[] indices;
	public Vector2[] uvs;
	public Color[] color;
	public Element[] elements;
	
	public float uvLength;
	
	public static bool isEnable = false;
	
	public Material mat;
		
	public GameObject mesh1;
	public MeshFilter filter;
	
	private int particalNum;
	private int vertexNumPerPartical;
	private int totalVertexNum;

	public Vector3 angle;
	public ParticalEntry[] entrys;
	
	
	public int maxParticalPerTime;
	public float createRate;
	public float lastCreateTime;
	public int currentPartical;
	

	private float time;
	
	private float horizonWidth = 6f;
	
	public float dist_2 = 1.0f;
	public float dist_1 = 10.0f;
		
	// Use this for initialization
	void Start ()
	{
		createRate = 0.1f;
		maxParticalPerTime = 10;
		currentPartical = 0;
		lastCreateTime = Time.time;
		
		particalNum = 20;
		vertexNumPerPartical = 12;
		// With 20 entries of 12 vertices there are 240 vertices. Each Element produces two of
		// them, one per ribbon edge, which gives 120 elements.
		totalVertexNum = particalNum * vertexNumPerPartical;
		
		vertexs = new Vector3[totalVertexNum];
		uvs = new Vector2[totalVertexNum];
		color = new Color[totalVertexNum];
		
		// Each entry is a strip of 5 quads, and (12 - 2) * 3 = 30 indices covers its 10 triangles.
		indices = new int[(vertexNumPerPartical - 2) * 3 * particalNum];
		
		elements = new Element[totalVertexNum / 2];
		
		for (int i = 0; i < totalVertexNum / 2; ++i) {
			elements [i] = new Element (gameObject.transform.position);
		}
				
		for (int i = 0; i < totalVertexNum; i++) {
			vertexs [i] = new Vector3 ();
			uvs [i] = new Vector2 ();
		}
	
		entrys = new ParticalEntry[particalNum];
		
		int vertexIndex = 0;
		int indiceIndex = 0;

		for (int i = 0; i < particalNum; i++) {
			entrys [i] = new ParticalEntry (gameObject, this);			
			entrys [i].Set (elements, vertexIndex, vertexNumPerPartical, indiceIndex);
			
			int startIndex = 0;
			// Each pass writes one quad over vertices 0-3 of the current pair window, then moves
			// the window by two. For entry 1, whose vertexIndex is 12, the first quad is
			// (12,13,14) and (13,15,14).
			for (int j = 0; j < ((vertexNumPerPartical - 2) * 3); j += 6) {	
				indices [indiceIndex + j] = vertexIndex + startIndex;
				indices [indiceIndex + j + 1] = vertexIndex + 1 + startIndex;
				indices [indiceIndex + j + 2] = vertexIndex + 2 + startIndex;

				indices [indiceIndex + j + 3] = vertexIndex + 1 + startIndex;
				indices [indiceIndex + j + 4] = vertexIndex + 3 + startIndex;
				indices [indiceIndex + j + 5] = vertexIndex + 2 + startIndex;

				startIndex += 2;
			}

			vertexIndex += vertexNumPerPartical;
			indiceIndex += (vertexNumPerPartical - 2) * 3;
			
			entrys [i].Update ();
		}
		
		// The mesh lives on a child at local zero, so Update writes vertex positions relative to
		// this transform.
		GameObject obj = new GameObject ();
		
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		obj.name = "mesh default";
		
		obj.AddComponent<MeshFilter> ();
		obj.AddComponent<MeshRenderer> ();
		
		Mesh mesh = new Mesh ();
		filter = obj.GetComponent<MeshFilter> ();
		filter.mesh = mesh;
		
		obj.GetComponent<MeshRenderer> ().sharedMaterial = mat;
		
		mesh1 = obj;
	}
	
	
	/// <summary>
	/// Restarts the first entry that is not alive. It returns false when every entry is alive, so
	/// the caller leaves the live count unchanged.
	/// </summary>
	public bool enableEntry ()
	{
		int len = entrys.Length;
		for (int i = 0; i < len; ++i) {
			if (entrys [i].isAlive == false) {
				entrys [i].Restart ();
				return true;
			}
		}
		
		return false;
	}
	 
	void Update ()
	{
		// At most one entry is started per createRate interval, and none while maxParticalPerTime
		// are already live.
		if (currentPartical < maxParticalPerTime && Time.time - lastCreateTime > createRate) {
			lastCreateTime = Time.time;
			
			bool result = enableEntry ();
			
			if (result) {
				currentPartical++;
			}
		}
		
		
		for (int i = 0; i < totalVertexNum / 2; ++i) {		
			// The two vertices of node i sit on opposite sides of the node, horizonWidth along its
			// horizon vector. Their UV V value is the node's normalized distance along the worm.
			vertexs [i * 2] = elements [i].position - transform.position + elements [i].horizon * horizonWidth;
			vertexs [i * 2 + 1] = elements [i].position - transform.position - elements [i].horizon * horizonWidth;
				 
			uvs [i * 2].Set (0, elements [i].uvX);
			uvs [i * 2 + 1].Set (1, elements [i].uvX);
		}
		
		for (int i = 0; i < particalNum; i++) {
			ParticalEntry entry = entrys [i];
		
			for (int j = 0; j < entry.vertexNum; ++j) {
				color [entry.vertexStartIndex + j] = entry.color;
			}	
		}
		
		filter.sharedMesh.vertices = vertexs;
		filter.sharedMesh.triangles = indices;

		filter.sharedMesh.uv = uvs;
		filter.sharedMesh.colors = color;
		
		filter.sharedMesh.RecalculateBounds ();
	}
	
	void LateUpdate ()
	{
		for (int i = 0; i < particalNum; i++) {
			int result = entrys [i].Update ();
			
			// Only the frame an entry's lifetime runs out returns Active2InActive, so the live
			// count drops exactly once per death.
			if (result == Active2InActive) {
				currentPartical--;
			}	 
		}
	}
	
	void OnDrawGizmos ()
	{
		if (elements == null)
			return;
		for (int i = 0; i < particalNum; i++) {
			int baseIndex = entrys [i].vertexStartIndex / 2;
			int length = entrys [i].vertexNum / 2;
		
			// Stops one node early because each step draws a line to the next node.
			for (int j = baseIndex; j < baseIndex + length - 1; j++) {
				Gizmos.DrawSphere (elements [j].position, 0.1f);
				Gizmos.DrawLine (elements [j].position, elements [j + 1].position);
			}
		}
	}

	public const int InActive = 0;
	public const int Active = 1;
	public const int Active2InActive = 2;
	
	public class ParticalEntry
	{
		public Worm testObj;
		
		public int vertexStartIndex;
		public int vertexNum;
		public Element[] element;
		
		public Vector3 direction;
		public Vector3 speed;
		
		public bool isAlive;
		public float timeLive;
		
		public int indiceStartIndex;
		
		private int count;
		
		public GameObject obj;
		
		private Vector3 tmp;
		
		public Color color;
		
		public float minDist = 5;
		
		public ParticalEntry (GameObject ob, Worm t)
		{
			testObj = t;
			obj = ob;
			
			// Dead entries keep this color until a live update overwrites alpha.
			color = new Color (255, 255, 255, 255);
		}
	
		public void Set (Element[] el, int startIndex, int length, int indStart)
		{
			vertexStartIndex = startIndex;
			indiceStartIndex = indStart;
			vertexNum = length;
			element = el;
		}
		
		/// <summary>
		/// Runs one simulation step and returns InActive, Active or Active2InActive. Only entries
		/// that are alive change anything.
		/// </summary>
		public int Update ()
		{
			if (isAlive) {
				int ret = Active;
				
				timeLive -= Time.deltaTime;
				if (timeLive < 0) {
					isAlive = false;
					Disable ();
					ret = Active2InActive;
				}
				
				// Alpha only drops below 1 in the last 0.5 seconds of life. For example, timeLive
				// 0.25 gives an alpha of 0.5.
				float alpha = timeLive / 0.5f;
				 
				color.a = alpha;
				
				int length = vertexNum / 2;
				
				int vertexStart = vertexStartIndex / 2;
				
				element [vertexStart].position += speed * Time.deltaTime;
				
				// Each node is pulled toward the one before it. Lerp with minDist / d places it
				// exactly minDist from its predecessor along their joining line, so the body
				// trails the head.
				for (int i = vertexStart + 1; i <= vertexStart + length - 1; ++i) {
					float d = Vector3.Distance (element [i].position, element [i - 1].position);
					
					if (d > minDist) {
						element [i].position = Vector3.Lerp (element [i - 1].position, element [i].position, minDist / d);					
					}
				}
				
				tmp.Set (Random.Range (10f, -10f), Random.Range (10f, -10f), 0);
				tmp.Normalize ();
			
				Vector3 d1 = element [vertexStart].position - testObj.transform.position;
				float d2 = d1.magnitude;
				
				// The new velocity adds a random unit jitter scaled by 50 and, when the head is
				// 0.5 or more from the owner, a pull back toward the owner that grows with the
				// square of the distance. It is then normalized to a fixed speed of 200.
				speed += tmp * 50;
		
				if (d2 < 0.5) {
				}
				else {
					speed += d1 * -d2 * 5 * Time.deltaTime;
				}
				
				speed.Normalize ();
			
				speed = speed * 200;
				
				for (int i = vertexStart; i <= vertexStart + length - 1; ++i) {
					
					int p1 = i;
				
					int p2 = i + 1;
				
					// The last node has no successor, so both indices step back one and it reuses
					// the previous segment's direction.
					if (p1 + 1 >= vertexStart + length)
						p1--;
				
					if (p2 >= vertexStart + length)
						p2--;
				
					float x = element [p1].position.x - element [p2].position.x; 
					float y = element [p1].position.y - element [p2].position.y; 
					float z = element [p1].position.z - element [p2].position.z; 
				
					Vector3 p = new Vector3 (x, y, z);
				
					Vector3 dirToCamera = Camera.mainCamera.transform.position - element [p1].position;
				
					// The ribbon's side vector is perpendicular to both the segment and the view
					// direction from the main camera, so the strip faces the camera.
					Vector3 dir = Vector3.Cross (p, dirToCamera).normalized;
				
					element [i].horizon = dir;
				}
			
				float len = 0;
				element [vertexStart].uvX = 0;
			
				// uvX first holds the arc length accumulated from the head, and the next loop
				// divides it by the total length to give 0 at the head and 1 at the tail.
				for (int i = vertexStart + 1; i < vertexStart + length; i++) {
					float length1 = Vector3.Magnitude (element [i].position - element [i - 1].position);
					len += length1;
					element [i].uvX = len;
				}
			
				for (int i = vertexStart + 1; i < vertexStart + length; i++) {
					element [i].uvX = element [i].uvX / len;
				}
			
				return ret;
			}
			return InActive;
		}
		
		/// <summary>
		/// Zeroing uvX collapses the texture coordinate of this entry's nodes.
		/// </summary>
		public void Disable ()
		{
			isAlive = false;
			int vertexStart = vertexStartIndex / 2;
		
			int vertexLength = vertexNum / 2;
		
			for (int i = vertexStart; i < vertexStart + vertexLength; i++) {
				element [i].uvX = 0;
			}
		}
		
		/// <summary>
		/// Gives 2.5 seconds of life and stacks all nodes at one random point within 10 units of
		/// the owner in x and y, so the trail unfolds from there. The starting speed is 100 along a
		/// random direction in the XY plane.
		/// </summary>
		public void Restart ()
		{
			timeLive = 2.5f;
		
			Disable ();
			isAlive = true;
			
			int vertexStart = vertexStartIndex / 2;
			int vertexLength = vertexNum / 2;
			Vector3 offsetX = Vector3.right * Random.Range (10f, -10f);
			Vector3 offsetY = Vector3.up * Random.Range (10f, -10f);
			
			Vector3 newPosition = testObj.transform.position + offsetX + offsetY;

			for (int i = vertexStart; i < vertexStart + vertexLength; i++) {
				element [i].position = newPosition;
			}
		
			direction.Set (Random.Range (-1f, 1f), Random.Range (-1f, 1f), 0);
			
			direction.Normalize ();
			
			speed = direction * 100;
		}
	}
	
	public class Element
	{
		public Vector3 horizon;
		public float uvX;
				
		private Vector3 _position = new Vector3 ();
				
		public Element (Vector3 p)
		{
			position = p;
		}
		
		public Vector3 position {
			get {
				return _position;
			}
			
			set {
				// Copies the components into the backing field instead of replacing it.
				_position.Set (value.x, value.y, value.z);
			}
		}

		
		public void Copy (Element e)
		{
			_position = e.position;
		}
	}	
}
