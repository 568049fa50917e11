// Stand-in for the game engine: meshes, render textures and mesh effects of the UI.
// Nothing is drawn: a mesh and a render texture are blank placeholders; a vertex helper keeps its vertex stream.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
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

    public class RenderTexture : Texture
    {
        public int width { get; }
        public int height { get; }

        public RenderTexture(int width, int height) { this.width = width; this.height = height; }

        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Both Blits copy nothing here; Unity renders source into dest, through the material's
        /// pass if one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> _stream = new List<UIVertex>();

        public VertexHelper() { }
        public VertexHelper(Mesh m) { }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(_stream);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts) => _stream.AddRange(verts);
        public void Clear() => _stream.Clear();
        /// <summary>
        /// Leaves the mesh as it is in this stub; Unity writes the helper's vertices and triangles
        /// into it.
        /// </summary>
        public void FillMesh(Mesh mesh) { }
        public void Dispose() => _stream.Clear();
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public virtual void ModifyMesh(Mesh mesh) { }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
