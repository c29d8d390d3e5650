/*
 * Draws a thin white stepped connector between two points: a horizontal run from the start to
 * halfway across, a vertical run at that midpoint x, and a horizontal run into the end. Create
 * spawns a GameObject with the component and stores the endpoints. Start then builds the
 * eight-vertex mesh once, adds a filter and renderer, and puts the object on the UI layer.
 * OnDestroy frees the mesh and material that Start made.
 */
using UnityEngine;

public class AngledLine : MonoBehaviour
{
    public Vector3 StartPosition;
    public Vector3 EndPosition;
    public float ZLayer;

    protected Mesh mMesh;
    protected Material mMaterial;
    protected MeshRenderer mMeshRenderer;
    protected MeshFilter mMeshFilter;

    /// <summary>
    /// Only stores the inputs; the mesh is built later in Start, so endpoint changes made right
    /// after Create still take effect, while changes after Start do not.
    /// </summary>
    public static AngledLine Create(Vector3 startPosition, Vector3 endPosition, float zLayer = 0.0f)
    {
        GameObject gameObject = new GameObject();
        AngledLine line = gameObject.AddComponent<AngledLine>();

        line.StartPosition = startPosition;
        line.EndPosition = endPosition;
        line.ZLayer = zLayer;

        return line;
    }

    // Use this for initialization
    void Start () 
    {
        mMesh = new Mesh();
        mMeshFilter = gameObject.AddComponent<MeshFilter>();
        mMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        mMaterial = new Material(Shader.Find("Custom/Unlit"));  
        mMaterial.color = Color.white;
        
        // Band width in world units, split half above and half below each run; e.g. start (0,0)
        // and end (2,1) give a vertical band from x 0.995 to 1.005 and horizontal bands from y
        // -0.005 to 0.005 and 0.995 to 1.005.
        float thickness = 0.01f;

        // The two branches mirror the y offsets so the corner vertices land on the outer and inner
        // side for an upward or a downward step, and each has its own index order so the triangles
        // keep the same winding in both cases.
        if (StartPosition.y < EndPosition.y)
        {
            mMesh.vertices = new Vector3[] {
                StartPosition + new Vector3(0.0f, 0.0f - thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f + thickness / 2.0f, 0.0f - thickness / 2.0f),

                StartPosition + new Vector3(0.0f, 0.0f + thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f - thickness / 2.0f, 0.0f + thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f + thickness / 2.0f, (EndPosition - StartPosition).y - thickness / 2.0f),

                EndPosition + new Vector3(0.0f, 0.0f - thickness / 2.0f),

                EndPosition + new Vector3((-(EndPosition - StartPosition).x) / 2.0f - thickness / 2.0f, 0.0f + thickness / 2.0f),

                EndPosition + new Vector3(0.0f, 0.0f + thickness / 2.0f)
            };
            mMesh.triangles = new int[]
            {
                0, 2, 3,
                0, 3, 1,
                3, 6, 4,
                3, 4, 1,
                4, 6, 7,
                4, 7, 5
            };
        }
        else
        {
            mMesh.vertices = new Vector3[] {
                StartPosition + new Vector3(0.0f, 0.0f + thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f + thickness / 2.0f, 0.0f + thickness / 2.0f),

                StartPosition + new Vector3(0.0f, 0.0f - thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f - thickness / 2.0f, 0.0f - thickness / 2.0f),

                StartPosition + new Vector3((EndPosition - StartPosition).x / 2.0f + thickness / 2.0f, (EndPosition - StartPosition).y + thickness / 2.0f),

                EndPosition + new Vector3(0.0f, 0.0f + thickness / 2.0f),

                EndPosition + new Vector3((-(EndPosition - StartPosition).x) / 2.0f - thickness / 2.0f, 0.0f - thickness / 2.0f),

                EndPosition + new Vector3(0.0f, 0.0f - thickness / 2.0f)
            };

            mMesh.triangles = new int[]
            {
                2, 0, 1,
                2, 1, 3,
                3, 1, 4,
                6, 3, 4,
                6, 4, 7,
                4, 5, 7
            };
        }
		
        mMeshFilter.mesh = mMesh;

        mMeshRenderer.material = mMaterial;

        // The vertices already hold the absolute x and y of the endpoints, so the object stays at
        // the origin and ZLayer only adds a depth offset.
        transform.position = new Vector3(0.0f, 0.0f, ZLayer);

        gameObject.layer = LayerMask.NameToLayer("UI");
    }

    void OnDestroy()
    {
        // A Mesh and a Material made with new are not destroyed along with the GameObject, so they
        // are released here.
        Destroy(mMesh);
        Destroy(mMaterial);
    }
}
