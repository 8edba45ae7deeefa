using System;

using UnityEngine;

/// <summary>
/// A 4 by 4 grid of 0.3 unit quads lying flat in local XZ, centred on the origin, facing +Y.
/// </summary>
[RequireComponent( typeof( MeshRenderer ) )]
public class Decal : MonoBehaviour
{
	// Private members
	// -----------------------------------------------
	private Mesh m_mesh = null;
	private MeshFilter m_meshfilter = null;
	private MeshRenderer m_meshRenderer = null;
	
	// Structs
	// -----------------------------------------------
	public struct ShowParams
	{
		public Vector3 Position;
		public Vector3 Normal;
		public GameObject Parent;
	}
	

	/////////////////////////////////////////////////////////////////////////

	protected void Awake()
	{
		// Create and init the mesh
		float decalSize = 0.3f;
		// 4x4 quads gives 5x5 = 25 vertices and 16 * 6 = 96 triangle indices.
		m_mesh = CreateMesh( 4, 4, decalSize, decalSize );

		// Set the mesh on the mesh filter/renderer
		m_meshfilter = gameObject.AddComponent<MeshFilter>();
		m_meshfilter.sharedMesh = m_mesh;
		m_meshRenderer = gameObject.AddComponent<MeshRenderer>();

		// This ensures none of this disappears when we load a level
		DontDestroyOnLoad(this);
	}

	// Initialisation is a factory type thing so that we can pre-allocated Decal
	// GameObjects and hide them to improve performance.
	public void Init( DecalController controller, Material material )
	{
		GetComponent<MeshRenderer>().sharedMaterial = material;
		Hide();
	}

	public void Show( ShowParams showParams )
	{
		transform.position = showParams.Position;
		// Local up is turned to the surface normal, so the flat XZ mesh lies on the surface.
		transform.rotation = Quaternion.LookRotation( Vector3.forward, showParams.Normal );

		// Parenting after placing keeps the world pose, so the local offset below is measured in
		// the parent's space.
		gameObject.transform.parent = showParams.Parent.transform;

		// Add a little bit of a hover on the y so we avoid clipping issues
		Vector3 localPos = gameObject.transform.localPosition;
		// 0.001 above the surface along the parent's Y keeps the quad from z-fighting with it.
		gameObject.transform.localPosition = new Vector3(localPos.x, localPos.y + 0.001f, localPos.z);

		gameObject.SetActive( true );
	}

	public void Hide()
	{
		gameObject.SetActive( false );
	}

	/////////////////////////////////////////////////////////////////////////

	Mesh CreateMesh( int numQuadsWide, int numQuadsHigh, float width, float height )
	{
		// First off calculate how many vertices and tris we need..
		int numVertsWide = numQuadsWide + 1;
		int numVertsHigh = numQuadsHigh + 1;
		int numVerts = numVertsWide * numVertsHigh;
		int numQuads = numQuadsWide * numQuadsHigh;

		float halfWidth = width / 2;
		float halfHeight = height / 2;
		
		// Create our arrays - as this is a procedural mesh we can't get these from
		// reading one off disk.
		Vector3[ ] vertices = new Vector3[ numVerts ];
		Vector3[ ] normals = new Vector3[ numVerts ];
		Vector2[ ] uvs = new Vector2[ numVerts ];
		
		for ( int y = 0; y < numVertsHigh; y++ )
		{
			// Runs 0 to 1 inclusive: with 5 rows, y = 2 gives 0.5. A grid with zero quads on an
			// axis divides by zero here.
			float uvY = y / ( float )( numVertsHigh - 1 );

			for ( int x = 0; x < numVertsWide; x++ )
			{
				int index = y * numVertsWide + x;
				
				float uvX = x / ( float )( numVertsWide - 1 );

				// Build our vert, norms and UVs
				vertices[ index ] = new Vector3( ( uvX * width ) - halfWidth, 0, ( uvY * height ) - halfHeight );
				normals[ index ] = Vector3.up;
				uvs[ index ] = new Vector2( uvX, uvY );
			}
		}

		// Now it's time to work out how many tri indices we need, 2 triangles per quad
		int[ ] indices = new int[ numQuads * 2 * 3 ];
		for ( int y = 0; y < numQuadsHigh; y++ )
		{
			for ( int x = 0; x < numQuadsWide; x++ )
			{
				// Index of the bottom left corner of the quad
				int bottomLeftQuadVertIndex = y * numVertsWide + x;
				int bottomRightQuadVertIndex = bottomLeftQuadVertIndex + 1;
				int topLeftQuadVertIndex = bottomLeftQuadVertIndex + numVertsWide;
				int topRightQuadVertIndex = topLeftQuadVertIndex + 1;
				
				// Each tri index is 3 so work out again where we are in the array.
				int triIndex = ( y * numQuadsWide + x ) * ( 2 * 3 );
				
				// Wind the verts counter-clockwise
				int triIndex0 = triIndex;
				int triIndex1 = triIndex + 3;
				
				// First tri - bottom left, top left, bottom right :
				indices[ triIndex0 ] = bottomLeftQuadVertIndex;
				indices[ triIndex0 + 1 ] = topLeftQuadVertIndex;
				indices[ triIndex0 + 2 ] = bottomRightQuadVertIndex;
				
				// Second tri - bottom right, top left, top right
				indices[ triIndex1 ] = bottomRightQuadVertIndex;
				indices[ triIndex1 + 1 ] = topLeftQuadVertIndex;
				indices[ triIndex1 + 2 ] = topRightQuadVertIndex;
			}
		}
		
		// Create our mesh and assign the new
		// data we have generated.
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = uvs;
		mesh.triangles = indices;

		// Not strictly needed as we're not going to clip anything, but just in case..
		mesh.RecalculateBounds();

		return mesh;
	}

}
