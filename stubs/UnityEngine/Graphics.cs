// Stand-in for the game engine: render textures and mesh effects of the UI.
// Nothing is drawn: a render texture is a blank placeholder; a vertex helper keeps its vertex stream.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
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
        public void FillMesh(Mesh mesh) { }
        public void Dispose() => _stream.Clear();
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public virtual void ModifyMesh(Mesh mesh) { }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
