using UnityEngine;
using ProBuilder2.Common;

/**
	A brief example illustrating how to manipulate faces and vertices by direct array
	manipulation.
 */
public class HighlightNearestFace : MonoBehaviour
{
	/// <summary>
	/// The dimensions of the ground.
	/// </summary>
	public float travel = 50f;
	/// <summary>
	/// Scales Time.time, so a lower value makes the wand wander more slowly.
	/// </summary>
	public float speed = .2f;
	pb_Object target;
	pb_Face nearest = null;

	void Start()
	{
		// Create a new pb_Object and set all the faces to have the 'Diffuse' material
		// instead of the default.
		target = pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, Axis.Up, false);
		target.SetFaceMaterial(target.faces, pb_Constant.DefaultMaterial);

		// Shifting by half the size places the plane corner at the origin, matching the wand's 0
		// to travel range.
		target.transform.position = new Vector3(travel * .5f, 0f, travel * .5f);

		// Not all operations require a mesh rebuild.  Changing color and UV values do not
		// necessitate this call, but since we're changing face materials, we do need to call
		// ToMesh.
		target.ToMesh();

		// Refresh rebuilds the mesh attributes (UVs, colors, normals, tangents and so on)
		// after the mesh has been rebuilt.
		target.Refresh(RefreshMask.All);

		// Pointing this camera down at the sphere
		Camera sceneCam = Camera.main;
		sceneCam.transform.position = new Vector3(25, 40, 0);
		sceneCam.transform.localRotation = Quaternion.Euler(new Vector3(65, 0, 0));
	}

	/**
	 *	Move the wand around, finding the nearest face to the wand.
	 */
	void Update()
	{
		float time = Time.time * speed;

		// PerlinNoise returns roughly 0 to 1, so the wand stays roughly over the plane, 2 units
		// above it.
		Vector3 pos = new Vector3(
			Mathf.PerlinNoise(time, time) * travel, 2f,
			Mathf.PerlinNoise(time + 1f, time + 1f) * travel);
		transform.position = pos;

		if (target == null)
		{
			Debug.LogWarning("Missing the ProBuilder Mesh target!");
			return;
		}

		// This particular example demonstrates a good method for checking distance.  Rather
		// than convert every face or vertex in the mesh to world space, convert this object
		// into "mesh space".  Now you can check the universe of a mesh without worrying
		// about matrix transformations.
		Vector3 wandInMeshSpace = target.transform.InverseTransformPoint(transform.position);

		// Color the previous color, if set
		if (nearest != null)
			target.SetFaceColor(nearest, Color.white);

		// Iterate the object and find the nearest face to the wand.  Calculations
		// are completed in mesh space.
		int faceCount = target.faces.Length;
		float dist = float.PositiveInfinity;
		// Starting from face 0 with infinite distance guarantees a face is picked; an object with
		// no faces throws here.
		nearest = target.faces[0];

		for (int i = 0; i < faceCount; i++)
		{
			float t = Vector3.Distance(wandInMeshSpace, FaceCenter(target, target.faces[i]));
			if (t < dist)
			{
				dist = t;
				nearest = target.faces[i];
			}
		}

		// Color the nearest face blue (the position of the sphere is in red)
		target.SetFaceColor(nearest, Color.blue);
		// Colour changes need only RefreshColors, not a full ToMesh rebuild.
		target.RefreshColors();
	}

	/**
	 *	Calculate the center of the passed face.
	 */
	Vector3 FaceCenter(pb_Object pb, pb_Face face)
	{
		// Localize the vertex positions
		Vector3[] v = pb.vertices;

		// Sum the position of each vertex
		Vector3 center = Vector3.zero;
		// distinctIndices counts shared vertices once, so a quad face averages its 4 corners
		// rather than 6 triangle indices.
		for (int i = 0; i < face.distinctIndices.Length; i++)
		{
			center.x += v[face.distinctIndices[i]].x;
			center.y += v[face.distinctIndices[i]].y;
			center.z += v[face.distinctIndices[i]].z;
		}

		// Then divide by total
		float len = face.distinctIndices.Length;
		center.x /= len;
		center.y /= len;
		center.z /= len;

		return center;
	}
}
