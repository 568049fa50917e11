// Stand-in for the game engine: the mesh filter and topology (nothing is drawn), the layers by name; the UI's raycast filter and raycaster.
using System.Collections.Generic;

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

    public struct LayerMask
    {
        static readonly List<string> Layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        /// <summary>
        /// The engine's own layers have their fixed numbers; any other name gets the next free number the first time it is asked for.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            var layer = Layers.IndexOf(layerName);
            if (layer < 0)
            {
                Layers.Add(layerName);
                layer = Layers.Count - 1;
            }
            return layer;
        }
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : Behaviour
    {
    }
}
