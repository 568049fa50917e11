// Stand-in for the game engine: meshes hold their data and draw nothing; the raycast filter interface of the UI.
using System;

namespace UnityEngine
{
    public enum MeshTopology
    {
        Triangles = 0,
        Quads = 2,
        Lines = 3,
        LineStrip = 4,
        Points = 5,
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = Array.Empty<Vector3>();
        public Vector2[] uv { get; set; } = Array.Empty<Vector2>();

        public void Clear()
        {
            vertices = Array.Empty<Vector3>();
            uv = Array.Empty<Vector2>();
        }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { }

        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
