/*
 * Packs a terrain cell kind into one byte. With the top bit set, the byte is a vertex code: bits
 * 4–6 hold a type id from 0 to 7, and the low four bits are direction flags. Otherwise the low
 * seven bits are the type id. The value 255 is reserved as invalid and never counts as a vertex.
 * MakeDirectedCode merges four corner codes into one directed vertex code.
 */
using System.Linq;
using System;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public struct TerrainCode
	{
		byte _code;
		public const byte InvalidCode = 255;

		TerrainCode(byte code)
		{
			this._code = code;
		}

		public static TerrainCode Decode(byte code)
		{
			return new TerrainCode(code);
		}

		/// <summary>
		/// A vertex code starts with its direction bits clear, so (true, 3) gives 0b1011_0000,
		/// which is 176. A non-vertex type id is cast straight to a byte.
		/// </summary>
		public TerrainCode(bool isVertex, int typeId)
		{
			if (isVertex)
				this._code = (byte)(0b1000_0000 | ((typeId & 7) << 4));
			else
				this._code = (byte)typeId;
		}

		public byte Code { get { return this._code; } }

		public bool IsVertex { get { return IsVertexInternal(this._code); } }
		static bool IsVertexInternal(byte code) { return code != TerrainCode.InvalidCode && (code & 0b10000000) != 0; }

		public bool IsDirected { get { return IsDirectedInternal(this._code); } }
		static bool IsDirectedInternal(byte code) { return IsVertexInternal(code) && (code & 0b1111) != 0; }

		/// <summary>
		/// For example, code 0xB5 gives (0xB5 &gt;&gt; 4) &amp; 7, which is 3.
		/// </summary>
		public int TypeId { get { return this.IsVertex ? ((this._code >> 4) & 7) : (this._code & 127); } }

		/// <summary>
		/// Direction flags are ignored, so vertex codes of the same type match whatever their
		/// directions.
		/// </summary>
		public bool Match(TerrainCode code)
		{
			return (code.GetUndirected().Code == this.GetUndirected().Code);
		}

		public TerrainCode GetUndirected()
		{
			return new TerrainCode(GetUndirected(this._code));
		}

		public static byte GetUndirected(byte code)
		{
			return IsVertexInternal(code) ? (byte)(code & 0b1111_0000) : code;
		}

		public bool IsValid { get { return this.Code != InvalidCode; } }

		/// <summary>
		/// The corners lt, rt, rb and lb map to direction bits 0 to 3 in that order.
		/// </summary>
		public static byte MakeDirectedCode(byte lt, byte rt, byte rb, byte lb)
		{
			var ary = new byte[] { lt, rt, rb, lb };
			// Distinct compares whole bytes, so vertex codes of the same type with different
			// direction bits still count as different and cause a throw.
			var vary = ary.Where(IsVertexInternal).Distinct().ToArray();
			if (vary.Length > 1)
			{
				var str = string.Join(",", vary.Select(x => new TerrainCode(x)).Select(x => string.Format("Code:{0} TypeId:{1}", x.Code, x.TypeId)).ToArray());
				throw new InvalidOperationException(string.Format("隣接して異なる種類の頂点地形が指定されています。{0}", str));
			}
			else if (vary.Length == 0)
			{
				//４頂点とも既存の描画パターンであるならば、ブラシの左上の値をパターンとする。
				//４頂点とも零点あるいは定点であるならば、どの値でも表現は変わらない。
				return lt;
			}
			else
			{
				// When lt and rb are 0xB0 and the other two corners are not vertex codes, the
				// flags go from 0x0F to 0x0A with bits 0 and 2 cleared, giving 0xBA.
				var code = (vary[0] & 0b11110000) | GetDirectionFlag(ary);
				return (byte)code;
			}
		}

		static int GetDirectionFlag(byte[] vertexes)
		{
			int flags = 0x0f;
			for (int i = 0; i < 4; i++)
			{
				if (IsVertexInternal(vertexes[i])) flags &= ~(1 << i);
			}
			return flags;
		}
	}
}
