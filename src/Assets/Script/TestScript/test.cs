/*
 * Draws up to 20 camera-facing ribbon trails as one dynamic mesh, each trail wandering around this
 * object's position. Start splits shared arrays into fixed slices, and every ParticalEntry writes
 * its points into the common elements array. Update spawns entries on a timer, turns each Element
 * into two vertices and pushes the arrays into the mesh. LateUpdate moves every live entry and
 * counts deaths, so motion computed in one frame is drawn in the next.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public const int InActive = 0;
	public const int Active = 1;
	public const int Active2InActive = 2;

	public Vector3[] vertexs;
	public int[] indices;
	public Vector2[] uvs;
	public Color[] color;
	public Element[] elements;
	public float uvLength;
	public Material mat;
	public GameObject mesh1;
	public MeshFilter filter;
	public Vector3 angle;

	private int particalNum;
	private int vertexNumPerPartical;
	private int totalVertexNum;

	public ParticalEntry[] entrys;
	public int maxParticalPerTime;
	public float createRate;
	public float lastCreateTime;
	public int currentPartical;

	private float time;
	private float horizonWidth = 2f;
	public float dist_2 = 1f;
	public float dist_1 = 10f;

	public static bool isEnable = false;

	void Start()
	{
		createRate = 0.1f;
		maxParticalPerTime = 10;
		currentPartical = 0;
		lastCreateTime = Time.time;

		particalNum = 20;
		vertexNumPerPartical = 12;
		totalVertexNum = particalNum * vertexNumPerPartical;

		// A strip of 12 vertices makes 5 quads of 2 triangles: (12 - 2) * 3 = 30 indices per
		// entry, 600 in total, with 120 Elements (6 per entry).
		int indicesPerPartical = (vertexNumPerPartical - 2) * 3;

		vertexs = new Vector3[totalVertexNum];
		uvs = new Vector2[totalVertexNum];
		color = new Color[totalVertexNum];
		indices = new int[indicesPerPartical * particalNum];
		elements = new Element[totalVertexNum / 2];

		for (int i = 0; i < totalVertexNum / 2; i++)
		{
			elements[i] = new Element(gameObject.transform.position);
		}

		for (int i = 0; i < totalVertexNum; i++)
		{
			vertexs[i] = Vector3.zero;
			uvs[i] = Vector2.zero;
		}

		entrys = new ParticalEntry[particalNum];
		int vertexStart = 0;
		int indiceStart = 0;
		for (int i = 0; i < particalNum; i++)
		{
			entrys[i] = new ParticalEntry(gameObject, this);
			entrys[i].Set(elements, vertexStart, vertexNumPerPartical, indiceStart);

			//每一段由两个三角形组成
			int offset = 0;
			// Entry i starts at vertex 12*i and index 30*i, and its Elements start at 6*i. j steps
			// 0, 6, ..., 24 while offset steps 0, 2, ..., 8, so quad k joins the vertex pair of
			// Element k to that of Element k+1.
			for (int j = 0; j < indicesPerPartical; j += 6)
			{
				indices[indiceStart + j] = vertexStart + offset;
				indices[indiceStart + j + 1] = vertexStart + offset + 1;
				indices[indiceStart + j + 2] = vertexStart + offset + 2;
				indices[indiceStart + j + 3] = vertexStart + offset + 1;
				indices[indiceStart + j + 4] = vertexStart + offset + 3;
				indices[indiceStart + j + 5] = vertexStart + offset + 2;
				offset += 2;
			}

			vertexStart += vertexNumPerPartical;
			indiceStart += indicesPerPartical;
			entrys[i].Update();
		}

		GameObject meshObject = new GameObject();
		meshObject.transform.parent = transform;
		meshObject.transform.localPosition = Vector3.zero;
		meshObject.transform.localRotation = Quaternion.identity;
		meshObject.transform.localScale = Vector3.one;
		meshObject.name = "mesh default";
		meshObject.AddComponent<MeshFilter>();
		meshObject.AddComponent<MeshRenderer>();

		Mesh mesh = new Mesh();
		filter = meshObject.GetComponent<MeshFilter>();
		filter.mesh = mesh;
		meshObject.GetComponent<MeshRenderer>().sharedMaterial = mat;
		mesh1 = meshObject;
	}

	public bool enableEntry()
	{
		int length = entrys.Length;
		for (int i = 0; i < length; i++)
		{
			if (!entrys[i].isAlive)
			{
				entrys[i].Restart();
				return true;
			}
		}
		return false;
	}

	void Update()
	{
		// At most one entry is revived every createRate seconds (0.1), and only while fewer than
		// maxParticalPerTime (10) are counted alive; LateUpdate lowers the count.
		if (currentPartical < maxParticalPerTime && Time.time - lastCreateTime > createRate)
		{
			lastCreateTime = Time.time;
			bool enabled = enableEntry();
			if (enabled)
				currentPartical++;
		}

		for (int i = 0; i < totalVertexNum / 2; i++)
		{
			// Each Element gives two vertices at ±horizonWidth along its horizon, so a ribbon is 4
			// units wide; u is 0 or 1 across it and v is the Element's normalized distance down
			// the trail.
			Vector3 localPos = elements[i].position - transform.position;
			vertexs[i * 2] = localPos + elements[i].horizon * horizonWidth;
			vertexs[i * 2 + 1] = localPos - elements[i].horizon * horizonWidth;
			uvs[i * 2].Set(0f, elements[i].uvX);
			uvs[i * 2 + 1].Set(1f, elements[i].uvX);
		}

		for (int i = 0; i < particalNum; i++)
		{
			ParticalEntry entry = entrys[i];
			for (int j = 0; j < entry.vertexNum; j++)
			{
				color[entry.vertexStartIndex + j] = entry.color;
			}
		}

		// Vertices must be set before triangles: the mesh starts empty, and indices up to 239 are
		// valid only once 240 vertices exist.
		filter.sharedMesh.vertices = vertexs;
		filter.sharedMesh.triangles = indices;
		filter.sharedMesh.uv = uvs;
		filter.sharedMesh.colors = color;
		filter.sharedMesh.RecalculateBounds();
	}

	void LateUpdate()
	{
		for (int i = 0; i < particalNum; i++)
		{
			int result = entrys[i].Update();
			// Update returns 2 only on the frame an entry expires, so each death lowers the count
			// once.
			if (result == 2)
				currentPartical--;
		}
	}

	void OnDrawGizmos()
	{
		if (elements == null)
			return;

		for (int i = 0; i < particalNum; i++)
		{
			int start = entrys[i].vertexStartIndex / 2;
			int segmentCount = entrys[i].vertexNum / 2;
			for (int j = start; j < start + segmentCount - 1; j++)
			{
				Gizmos.DrawSphere(elements[j].position, 0.1f);
				Gizmos.DrawLine(elements[j].position, elements[j + 1].position);
			}
		}
	}

	public class ParticalEntry
	{
		public test testObj;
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
		public float minDist = 5f;

		public ParticalEntry(GameObject ob, test t)
		{
			testObj = t;
			obj = ob;
			color = new Color(1f, 1f, 1f, 1f);
		}

		public void Set(Element[] el, int startIndex, int length, int indStart)
		{
			vertexStartIndex = startIndex;
			indiceStartIndex = indStart;
			vertexNum = length;
			element = el;
		}

		/// <summary>
		/// 0 not alive 1 alive 2 died in this frame
		/// </summary>
		public int Update()
		{
			if (!isAlive)
				return 0;

			int result = 1;
			timeLive -= Time.deltaTime;
			if (timeLive < 0f)
			{
				isAlive = false;
				Disable();
				result = 2;
			}

			// Alpha is timeLive / 0.5, so it stays at 1 or more until the last half second; with
			// 0.25 s left it is 0.5.
			color.a = timeLive / 0.5f;

			int segmentCount = vertexNum / 2;
			int start = vertexStartIndex / 2;
			int end = start + segmentCount;

			element[start].position += speed * Time.deltaTime;

			//后面的点跟随前一个点，距离不超过minDist
			for (int i = start + 1; i < end; i++)
			{
				float distance = Vector3.Distance(element[i].position, element[i - 1].position);
				if (distance > minDist)
				{
					// Puts the point back on the line to its predecessor at exactly minDist:
					// distance 10 gives t = 5/10 = 0.5, the midpoint. Running head to tail, each
					// point follows an already corrected one.
					element[i].position = Vector3.Lerp(element[i - 1].position, element[i].position, minDist / distance);
				}
			}

			tmp.Set(Random.Range(10f, -10f), Random.Range(10f, -10f), 0f);
			tmp.Normalize();

			Vector3 toHead = element[start].position - testObj.transform.position;
			float distanceToCenter = toHead.magnitude;
			// Adds a random kick of 50 and, beyond 0.5 units, a pull toward the owner of size
			// distance squared times 5 times deltaTime. Normalizing then fixes the speed at 200,
			// so only the heading changes.
			speed += tmp * 50f;
			if (distanceToCenter >= 0.5f)
			{
				speed += toHead * -distanceToCenter * 5f * Time.deltaTime;
			}
			speed.Normalize();
			speed = speed * 200f;

			// Each horizon is perpendicular to its segment and to the line to the main camera, so
			// the ribbon faces the camera. The last point has no successor, so for end-1 the
			// indices fall back to the final segment (end-2, end-1).
			for (int i = start; i < end; i++)
			{
				int from = i;
				int to = i + 1;
				if (from + 1 >= end)
					from--;
				if (to >= end)
					to--;

				Vector3 along = element[from].position - element[to].position;
				Vector3 toCamera = Camera.main.transform.position - element[from].position;
				element[i].horizon = Vector3.Cross(along, toCamera).normalized;
			}

			float totalLength = 0f;
			element[start].uvX = 0f;
			// uvX is the running length from the head over the total: segment lengths 2, 3 and 5
			// give 0, 0.2, 0.5 and 1.
			for (int i = start + 1; i < end; i++)
			{
				totalLength += Vector3.Magnitude(element[i].position - element[i - 1].position);
				element[i].uvX = totalLength;
			}
			for (int i = start + 1; i < end; i++)
			{
				element[i].uvX = element[i].uvX / totalLength;
			}

			return result;
		}

		public void Disable()
		{
			isAlive = false;
			int start = vertexStartIndex / 2;
			int segmentCount = vertexNum / 2;
			for (int i = start; i < start + segmentCount; i++)
			{
				element[i].uvX = 0f;
			}
		}

		public void Restart()
		{
			timeLive = 2.5f;
			Disable();
			isAlive = true;

			int start = vertexStartIndex / 2;
			int segmentCount = vertexNum / 2;
			// All points start stacked at one random spot within 10 units of the owner on x and y,
			// so the trail unfolds as the head moves.
			Vector3 offsetX = Vector3.right * Random.Range(10f, -10f);
			Vector3 offsetY = Vector3.up * Random.Range(10f, -10f);
			Vector3 startPos = testObj.transform.position + offsetX + offsetY;
			for (int i = start; i < start + segmentCount; i++)
			{
				element[i].position = startPos;
			}

			direction.Set(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f);
			direction.Normalize();
			speed = direction * 100f;
		}
	}

	public class Element
	{
		public Vector3 horizon;
		public float uvX;
		private Vector3 _position = new Vector3();

		public Element(Vector3 p)
		{
			position = p;
		}

		public Vector3 position
		{
			get { return _position; }
			set { _position.Set(value.x, value.y, value.z); }
		}

		public void Copy(Element e)
		{
			_position = e.position;
		}
	}
}
