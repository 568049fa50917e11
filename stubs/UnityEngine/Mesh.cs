// Stand-in for the game engine: the mesh filter and topology (nothing is drawn); the raycast filter interface of the UI.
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

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
