/*
 * Draws many field cells as one Unity mesh of quads, four vertices per cell, with every cell
 * sampling the texture of the plain terrain sprite. Rebuild lays out each visible cell from
 * scratch into reusable vertex, UV and index buffers and stores each cell's start offset in
 * MeshedFieldUVIndex. It then recenters the vertices on the average cell center and moves the
 * renderer to that center. UpdateSprite later rewrites one cell's four vertices and UVs at its
 * stored offset, so it only has meaning after a Rebuild that included that cell.
 */
using System;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// 地形、領地を描画するためのビルダー。
    /// </summary>
    internal class FieldMeshBuilder : IDisposable
    {
        /// <summary>
        /// Each cell is one quad, so every buffer holds four entries per cell.
        /// </summary>
        private const int VertexCount = 4;

        /// <summary>
        /// Multiplies the sprite's half width and both vertical extents in CalculateVertices; a
        /// half width of 128 becomes 140.
        /// </summary>
        private const float Scale = 1.09375f;

        private MeshRenderer _meshRenderer;
        /// <summary>
        /// Created in the constructor and set as the MeshFilter's sharedMesh; it is cleared on each
        /// rebuild and on Dispose.
        /// </summary>
        private Mesh _mesh;

        /// <summary>
        /// Together with _uvs and _vertices, sized to cells x 4 and reused across Rebuild calls
        /// while the cell count stays the same; only the first _count entries are live.
        /// </summary>
        private int[] _indices;

        private Vector2[] _uvs;
        // The number of leading buffer entries that the last Rebuild gave to the mesh.
        private int _count;

        private Vector3[] _vertices;

        public FieldMeshBuilder(
            MeshRenderer meshRenderer,
            FieldSpriteSource spriteSource)
        {
            _meshRenderer = meshRenderer;
            _meshRenderer.GetComponent<MeshFilter>().sharedMesh = _mesh = new Mesh();
            // Every cell's UVs are read against this one texture.
            _meshRenderer.material.mainTexture = spriteSource.PlainTerrainSprite.texture;
            // Stays hidden until a Rebuild yields at least one visible cell.
            _meshRenderer.enabled = false;
        }

        // 画面座標の順番にインデックスを作る
        // (0, 0) = 2, (2, 0) = 3
        // (0, 2) = 0, (2, 2) = 1
        private static readonly int[] _indicesPack = {
            0, 1, 3, 2,
        };

        // セル全体のオフセット
        private static readonly Vector3 _centerOffset = new Vector3(256, 120);
        /// <summary>
        /// Equals (128, 60, 0). Adding it to a cell's local position gives the cell center, and its
        /// y value of 60 sets how far the quad's bottom lies below that center.
        /// </summary>
        private static readonly Vector3 _centerHalfOffset = _centerOffset / 2.0f;

        public void Rebuild(FieldCellContent[] updatedCells)
        {
            // Null after Dispose, so a later rebuild does nothing.
            if (_meshRenderer == null)
                return;

            // 更新するセルが存在しないとき
            // MeshFilterにAssignすると例外かUnityのエラーが発生するため
            if (updatedCells.Length == 0)
            {
                _meshRenderer.enabled = false;
                _mesh.Clear();
                return;
            }

            var sum = Vector3.zero;

            // 配列の再作成
            if (_indices == null || _indices.Length != updatedCells.Length * VertexCount)
            {
                // Reallocated only when the cell count changes; with the same count, the old
                // contents are overwritten in place.
                _indices = new int[updatedCells.Length * VertexCount];
                _vertices = new Vector3[updatedCells.Length * VertexCount];
                _uvs = new Vector2[updatedCells.Length * VertexCount];
            }

            // cell1つ当たり4頂点
            // 4頂点の順番は _indicesPack を参照
            // [0] - [1]
            //  。    。
            // [2] - [3]
            var count = 0;
            // Hidden cells are skipped, so count can stay below the array length; only the first
            // count entries are given to the mesh.
            for (var i = 0; i < updatedCells.Length; i++)
            {
                var content = updatedCells[i];
                var pos = content.CalculateLocalPosition();

                // 非表示セルの場合は Vector3.NaN が返却される
                if (float.IsNaN(pos.x) || float.IsNaN(pos.y))
                    continue;

                var center = pos + _centerHalfOffset;
                sum += center;

                // uvのIndicesとvertexのIndicesは一応相関があるが、地形の差分更新時にuvのIndex情報が使用されるのでvertexのものだけではない
                content.MeshedFieldUVIndex = count;
                var vertices = GetVerticesAndUVs(content, center);
                var uvOffset = count;
                for (var j = 0; j < VertexCount; j++)
                {
                    // Pack order 0, 1, 3, 2 walks top-left, top-right, bottom-right, bottom-left,
                    // so the quad's edges don't cross. A cell starting at 8 gives indices 8, 9,
                    // 11, 10.
                    _indices[count] = uvOffset + _indicesPack[j];
                    _vertices[count] = vertices.Vertices[j];
                    // Vertex j is paired with sprite.uv[j] by position.
                    _uvs[count] = vertices.UVs[j];
                    ++count;
                }
            }

            // Stored before the empty check, so when no cell is visible, UpdateSprite's range
            // check rejects every offset.
            _count = count;
            // 各頂点とセルの中心との距離を小さくする
            if (count == 0)
            {
                _meshRenderer.enabled = false;
                _mesh.Clear();
                return;
            }

            // count / 4 is the number of visible cells. Centers (128, 60) and (384, 60) sum to
            // (512, 120), and count 8 gives 2 cells, so the average is (256, 60).
            var averageCenter = sum / (count / VertexCount);
            for (var i = 0; i < count; i++)
            {
                _vertices[i] -= averageCenter;
            }

            // GameObjectの位置を移動させて元に戻すことで穴の断層が見えないようにする
            _meshRenderer.transform.localPosition = averageCenter;

            _mesh.Clear();
            // Take(count) drops the unused tail left by hidden cells, so the mesh never receives
            // stale entries.
            _mesh.vertices = _vertices.Take(count).ToArray();
            _mesh.uv = _uvs.Take(count).ToArray();
            _mesh.SetIndices(_indices.Take(count).ToArray(), MeshTopology.Quads, 0);
            _mesh.RecalculateBounds();
            _meshRenderer.enabled = true;
        }

        void CalculateVertices(
            Sprite sprite,
            Vector3 center,
            Vector3[] resultBuffer)
        {
            var rect = sprite.textureRect;
            var w = rect.width / 2 * Scale;
            // The top edge sits (height - 60) scaled above the center, and the bottom edge sits 60
            // scaled below it. A 256x180 rect gives w = 140, h = 131.25 and oh = -65.625.
            var h = (rect.height - _centerHalfOffset.y) * Scale;
            var oh = -_centerHalfOffset.y * Scale;

            // 画面座標の順番にインデックスを作る
            // _indicesPack と同じ
            // bit 0 は画面座標の x=0 なら0、x=2 なら1
            // bit 1 は画面座標の y=0 なら0、y=1 なら1
            for (int i = 0; i < VertexCount; i++)
            {
                var x = (i & 0b_01) == 0 ? -w : w;
                var y = (i & 0b_10) == 0 ? h : oh;
                // resultBuffer must hold at least four entries; a buffer from
                // CreateVertexCacheBuffer has exactly four.
                resultBuffer[i] = center + new Vector3(x, y);
            }
        }

        public static Vector3[] CreateVertexCacheBuffer()
        {
            return new Vector3[VertexCount];
        }

        public void UpdateSprite(FieldCellContent cell)
        {
            // Does nothing before the first non-empty Rebuild or while the cell's view model is
            // disabled.
            if (_uvs == null || _vertices == null || !cell.IsViewModelEnabled)
                return;

            var uvIndex = cell.MeshedFieldUVIndex;
            // Offsets outside the live range of the last rebuild are ignored.
            if (_count <= uvIndex)
                return;

            var pos = cell.CalculateLocalPosition();
            var center = pos + _centerHalfOffset;
            var meshFilterPos = _meshRenderer.transform.localPosition;
            // Subtracting the renderer's position repeats the recentering Rebuild applied, because
            // Rebuild set that position to the average center.
            center -= meshFilterPos;
            var vertices = GetVerticesAndUVs(cell, center);

            var i = uvIndex;
            foreach (var j in Enumerable.Range(0, VertexCount))
            {
                _vertices[i] = vertices.Vertices[j];
                _uvs[i] = vertices.UVs[j];
                ++i;
            }

            // Only vertices and UVs are reassigned; the index buffer from the last Rebuild still
            // fits because the number of live entries is unchanged.
            _mesh.vertices = _vertices.Take(_count).ToArray();
            _mesh.uv = _uvs.Take(_count).ToArray();
        }

        private VerticesAndUVs GetVerticesAndUVs(FieldCellContent cell, Vector3 center)
        {
            var sprite = cell.GetFieldSprite();
            // The cell's own buffer is overwritten and returned inside the result, so callers copy
            // its contents out before that cell is computed again.
            CalculateVertices(sprite, center, cell.MeshedFieldVertexCalculateBuffer);

            return new VerticesAndUVs(cell.MeshedFieldVertexCalculateBuffer, sprite.uv);
        }

        public void Dispose()
        {
            _mesh.Clear();
            _mesh = null;

            if (null != _meshRenderer)
            {
                _meshRenderer.enabled = false;
                _meshRenderer = null;
            }
        }

        /// <summary>
        /// Mesh用の頂点座標とUV座標の構造体。
        /// </summary>
        private struct VerticesAndUVs
        {
            /// <summary>
            /// Holds references to the cell's vertex buffer and the sprite's UV array; neither
            /// array is copied.
            /// </summary>
            public VerticesAndUVs(Vector3[] vertices, Vector2[] uvs)
            {
                Vertices = vertices;
                UVs = uvs;
            }

            public Vector3[] Vertices { get; private set; }

            public Vector2[] UVs { get; private set; }
        }
    }
}
