/*
 * UI mesh effect that tints a Graphic with a two-colour gradient, multiplied into the colours its
 * vertices already have. The VertexHelper overload copies the triangle stream into a pooled list,
 * measures its bounds with Range, recolours it through CreateGradient and writes it back.
 * CreateGradient either overwrites verts in place or, given newVerts, appends recoloured copies
 * and leaves verts untouched.
 */
using System.Collections.Generic;
using Belsavio.GraphicEffects;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio {

	/// <summary>
	/// Textに対してグラデーションをつけるためのBaseMeshEffect
	/// </summary>
	[AddComponentMenu("UI/Effects/Gradient")]
	[RequireComponent(typeof(Graphic))]
	public class Gradient : BaseMeshEffect {
		[SerializeField] Direction _direction;
		[SerializeField] Color _color1 = Color.white;
		[SerializeField] Color _color2 = Color.white;

		public void SetGradation (Color color1, Color color2, Direction direction = Direction.Vertical) {
			_color1 = color1;
			_color2 = color2;
			_direction = direction;
		}

		public override void ModifyMesh (Mesh mesh) {
			if (!this.IsActive ()) {
				return;
			}

			// Wraps the mesh in a VertexHelper, reuses the other overload and fills the result
			// back into the mesh.
			using (var vh = new VertexHelper (mesh)) {
				ModifyMesh (vh);
				vh.FillMesh (mesh);
			}
		}

		public override void ModifyMesh (VertexHelper vh) {
			if (!this.IsActive ()) {
				return;
			}

			// UIVertex のリストを作成
			var verts = UIVertexListPool.Get ();
			vh.GetUIVertexStream (verts);

			// With no vertices the mesh is left as it was.
			if (verts == null || verts.Count == 0) {
				return;
			}

			// 最小値、最大値を取得
			var range = new Range(verts);

			// グラデーションを作成
			CreateGradient (verts, null, range, _direction, _color1, _color2);

			// 作成した UIVertex のリストを反映
			vh.Clear ();
			// The list holds three vertices per triangle, so it is added back as a triangle
			// stream.
			vh.AddUIVertexTriangleStream (verts);
			UIVertexListPool.Release (verts);
		}

		/// <summary>
		/// グラデーションを作成
		/// </summary>
		/// <param name='verts'>元となる UIVertex のコレクション</param>
		/// <param name='newVerts'>
		/// null 以外が指定されている場合、グラデーションを作成した UIVertex を格納するコレクション<br />
		/// その場合、verts には元の UIVertex が格納されているコレクションを指定する必要がある
		/// </param>
		/// <param name='range'>verts に格納されている UIVertex 情報の範囲</param>
		/// <param name='direction'>グラデーションの方向</param>
		/// <param name='color1'>第 1 の色</param>
		/// <param name='color2'>第 2 の色</param>
		public static void CreateGradient (
			List<UIVertex> verts,
			List<UIVertex> newVerts,
			Range range,
			Direction direction,
			Color32 color1,
			Color32 color2) {
			var count = verts.Count;

			// Reserves room for all appended vertices up front so the list grows at most once.
			if (newVerts != null) {
				// 描画する UIVertex の数のみ、メモリ領域を確保しておく
				var capacity = newVerts.Count + count;
				if (newVerts.Capacity < capacity) {
					newVerts.Capacity = capacity;
				}
			}

			for (int i = 0; i < count; i++) {
				var uiVertex = verts[i];
				//  x座標は右方向、y座標は上方向、z座標は手前方向が正
				switch (direction) {
					case Direction.Vertical:
					var colorVertical = Color.Lerp (color2, color1, range.GetHeightRate(uiVertex.position.y));
					// Multiplying keeps existing tint and alpha: a white vertex takes the gradient
					// colour, and a half-transparent one stays half as opaque.
					uiVertex.color = uiVertex.color * colorVertical;
					break;
					case Direction.Horizontal:
					var colorHorizontal = Color.Lerp (color1, color2, range.GetWidthRate(uiVertex.position.x));
					uiVertex.color = uiVertex.color * colorHorizontal;
					break;
				}
				if (newVerts != null) {
					newVerts.Add (uiVertex);
				}
				else {
					verts[i] = uiVertex;
				}
			}
		}

		public enum Direction {
			Vertical,
			Horizontal
		}
	}
}
