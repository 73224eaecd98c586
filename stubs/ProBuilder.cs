// Small working replacement for the ProBuilder mesh library (ProBuilder2.Common), not ProBuilder: it
// builds real grid planes of vertices and faces and keeps each face's material and colour. There is no
// renderer here, so the mesh calls have nothing to feed.
using System.Linq;
using UnityEngine;

namespace ProBuilder2.Common
{
    public enum Axis { Up }

    public enum RefreshMask { All }

    public static class pb_Constant
    {
        public static readonly Material DefaultMaterial = new Material { name = "Default" };
    }

    public class pb_Face
    {
        public int[] distinctIndices;
        public Material material;
        public Color color = Color.white;
    }

    public class pb_Object : MonoBehaviour
    {
        public Vector3[] vertices;
        public pb_Face[] faces;

        public void SetFaceMaterial(pb_Face[] targets, Material material)
        {
            foreach (var f in targets) f.material = material;
        }

        public void SetFaceColor(pb_Face face, Color color) => face.color = color;

        public void ToMesh() { }
        public void Refresh(RefreshMask mask) { }
        public void RefreshColors() { }
    }

    public static class pb_ShapeGenerator
    {
        /// <summary>
        /// A new object holding a width x height plane centred on its origin and facing up, cut into
        /// widthCuts x heightCuts square faces over a shared grid of vertices.
        /// </summary>
        public static pb_Object PlaneGenerator(float width, float height, int widthCuts, int heightCuts, Axis axis, bool smooth)
        {
            var pb = new GameObject("Plane").AddComponent<pb_Object>();
            int row = widthCuts + 1;
            pb.vertices = Enumerable.Range(0, row * (heightCuts + 1))
                .Select(i => new Vector3(width * (i % row) / widthCuts - width / 2, 0, height * (i / row) / heightCuts - height / 2))
                .ToArray();
            pb.faces = Enumerable.Range(0, widthCuts * heightCuts)
                .Select(i => i % widthCuts + i / widthCuts * row)
                .Select(c => new pb_Face { distinctIndices = new[] { c, c + 1, c + row, c + row + 1 } })
                .ToArray();
            return pb;
        }
    }
}
