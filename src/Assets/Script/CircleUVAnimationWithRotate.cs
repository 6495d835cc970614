/*
 * Plays a sprite-sheet animation on a mesh by rewriting its UVs to step through a grid of width by
 * height frames, while a running offset scrolls the texture along one axis. Awake swaps in a new
 * additive material that reuses the current main texture. It also copies the mesh so that UV
 * writes land on a private copy, and it saves the original UVs that every later frame is computed
 * from. Update advances one frame once more than 0.1 seconds have passed and adds speed times that
 * frame's deltaTime to the scroll offset.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class CircleUVAnimationWithRotate : MonoBehaviour
{
    public int width;
    public int height;
    public bool isVertical;

    Vector2[] originalUv;//原始的UV坐标。
    Vector2[] needUV;
    Color[] originalColor;
    MeshFilter filter;

    int currentX;
    int currentY;

    float lastTime;
    float timeCount;

    public float speed;
    /// <summary>
    /// Sets the default speed of -1 when the component is added or reset in the editor.
    /// </summary>
    void Reset()
    {
        speed = -1;
    }
    void Awake()
    {
        MeshRenderer renderer = GetComponent<MeshRenderer>();
        Material mat = new Material(Shader.Find("lanrinix/Additive"));
        mat.SetTexture("_MainTex", renderer.sharedMaterial.GetTexture("_MainTex"));
        renderer.sharedMaterial = mat;

        currentX = 0;
        currentY = 0;
        filter = GetComponent<MeshFilter>();

        needUV = filter.sharedMesh.uv;
        originalUv = new Vector2[needUV.Length];
        for (int i = 0; i < needUV.Length; i++)
        {
            originalUv[i] = needUV[i];
        }

        // The copy is assigned through filter.mesh, so later writes to filter.sharedMesh change
        // only this copy.
        Mesh mesh = new Mesh();
        Mesh before = filter.sharedMesh;
        Vector3[] verices = new Vector3[before.vertices.Length];
        Vector2[] uv = new Vector2[before.uv.Length];
        int[] triangle = new int[before.triangles.Length];
        originalColor = before.colors;
        for (int i = 0; i < verices.Length; i++)
        {
            verices[i] = before.vertices[i];
        }
        for (int i = 0; i < uv.Length; i++)
        {
            uv[i] = before.uv[i];
        }
        for (int i = 0; i < triangle.Length; i++)
        {
            triangle[i] = before.triangles[i];
        }

        mesh.vertices = verices;
        mesh.uv = uv;
        mesh.triangles = triangle;
        mesh.colors = originalColor;

        filter.mesh = mesh;
        ChangeUV(1, 0);
    }
    void ChangeNext()
    {
        // Steps row by row: with width 3 and height 2 the order is
        // (0,0),(1,0),(2,0),(0,1),(1,1),(2,1), then back to (0,0).
        currentX++;
        if (currentX >= width)
        {
            currentX = 0;
            currentY++;
        }
        if (currentY >= height)
        {
            currentY = 0;
        }

        ChangeUV(currentX, currentY);
    }
    void ChangeUV(int x, int y)
    {
        float width = 1.0f / (1.0f * this.width);
        // Cell height is negative, so row 0 sits at the top of the texture and v counts down from
        // 1.
        float height = -1.0f / (1.0f * this.height);
        int sum = filter.sharedMesh.vertices.Length;
        float svx = x * (width);
        float svy = 1.0f + y * (height);

        for (int i = 0; i < sum; i++)
        {
            // In vertical mode the original u and v swap roles, turning the image a quarter turn,
            // and the offset still moves along v.
            if (isVertical)
            {
                float vardi = originalUv[i].x + timeCount;
                needUV[i].Set(svx + originalUv[i].y * width, 
                    svy + vardi * height);
            }
            else
            {
                // With width 4, height 2, frame (1,0) and timeCount 0, a vertex with original UV
                // (1,1) maps to u = 0.25 + 0.25 = 0.5 and v = 1 - 0.5 = 0.5.
                float vardi =  originalUv[i].y + timeCount;
                needUV[i].Set(svx + originalUv[i].x * (width),
                    svy + vardi * (height));
            }
        }

        filter.sharedMesh.uv = needUV;
    }
    void Update()
    {
        if (Time.time - lastTime > 0.1f)
        {
            timeCount += speed*Time.deltaTime;
            // Only values above 10 are wrapped back to 0.
            if (timeCount > 10.0f)
            {
                timeCount = 0;
            }
            ChangeNext();
            lastTime = Time.time;
        }
    }
}
