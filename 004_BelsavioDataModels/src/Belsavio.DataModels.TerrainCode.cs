/*
 * Wraps one terrain byte. Bit 7 marks a vertex; a vertex keeps a 3-bit type id in bits 4 to 6 and
 * direction flags in bits 0 to 3, while other codes keep the type id in bits 0 to 6. 255 is the
 * invalid code and never counts as a vertex. Matching ignores the direction bits, and
 * MakeDirectedCode merges four corner codes into one vertex code that carries direction flags.
 */
#pragma warning disable 109
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 地形コード表現型 
    /// 
    /// 10進数のビットフラグで表現されている。
    /// 
    /// [***][*][***]
    /// 　　　　　　　TypeIdを指し示す 3bit
    /// 　　　　　　 0 ~ 127 までをTerrainTypeConstantで宣言して使用する。
    /// 　　　　　   方向フラグ 4bit
    /// 　　　　　   8421
    /// 　　　　　   1234 左上 右上 右下 左下
    /// 　　　　 4bitの合成なので、１０進数 0 ~ 15 までを取り得る。
    /// 　[***]　頂点(1) 方形(0)を指し示す 1bit
    /// </summary>
    public struct TerrainCode
    {
        /// <summary>
        /// 内部コード
        /// </summary>
        private byte _code;
        

        /// <summary>
        /// 255 has bit 7 set, so the vertex test excludes it explicitly.
        /// </summary>
        public const byte InvalidCode = 255;

        private TerrainCode(byte code)
        {
            _code = code;
        }

        /// <summary>
        /// 機械的なcode指定
        /// </summary>
        public static TerrainCode Decode(byte code)
        {
            return new TerrainCode(code);
        }

        /// <summary>
        /// 通常は、この作成方法である必要はありません。
        /// 機械的な分解結合で
        /// </summary>
        public TerrainCode(bool isVertex, int typeId)
        {
            // XXXXXXX X -> 0XXXXXXX
            // XXXXXXX X -> 0XXXXXXX

            // 1XXXXXXX
            if (isVertex)
                _code = (byte)(0x80 | ((typeId & 0x7) << 4));
            // 0XXXXXXX
            else
                _code = (byte)typeId;

        }

        public byte Code { get { return _code; } }

        public bool IsVertex { get { return IsVertexInternal(_code); } }

        private static bool IsVertexInternal(byte code)
        {
            return code != InvalidCode && (code & 0x80) != 0;
        }

        /// <summary>
        /// コード値が方向かどうか（落とし穴機能判定用）
        /// 
        /// 1XXX0000 や頂点以外なら False
        /// 方向フラグを持つ頂点なら True
        /// </summary>
        public bool IsDirected { get { return IsDirectedInternal(_code); } }

        private static bool IsDirectedInternal(byte code)
        {
            // A vertex whose low four bits are all zero is not directed.
            return  IsVertexInternal(code) && ((code & 0x0F) != 0x00);
        }

        /// <summary>
        /// For example, 0xA3 is a vertex with type id 2, taken from bits 4 to 6, while the
        /// non-vertex 0x45 has type id 69.
        /// </summary>
        public int TypeId { get { return IsVertex ? (_code >> 4) & 0x7 : _code & 0x7F; } }

        /// <summary>
        /// 一致判定
        /// </summary>
        public bool Match(TerrainCode code)
        {
            // For example, 0xA3 and 0xAF match because both reduce to 0xA0; non-vertex codes must
            // be equal byte for byte.
            return (code.GetUndirected().Code == GetUndirected().Code);
        }

        /// <summary>
        /// 方向フラグ抜きコードを取得する
        /// </summary>
        public TerrainCode GetUndirected()
        {
            return new TerrainCode(GetUndirected(_code));
        }

        /// <summary>
        /// 方向フラグ抜きコード
        /// </summary>
        public static byte GetUndirected(byte code)
        {
            // Clears only the direction bits of a vertex; other codes, including 255, come back
            // unchanged.
            return IsVertexInternal(code) ? (byte)(code & 0xF0) : code;
        }

		public bool IsValid {get{return Code != InvalidCode;}}

        /// <summary>
        /// 4つの頂点コードからマップ描画用のコードを合成する
        /// </summary>
        public static byte MakeDirectedCode(byte lt, byte rt, byte rb, byte lb)
        {
            byte[] cs = new byte[] { lt, rt, rb, lb };

            // 重複して存在する頂点地形IDが入っていると頂点方向フラグが矛盾する（A,B,A,B）
            // ここでは引き算などの集合演算を用いるためObjectStringを単に配列化
            var vs = cs.Where(IsVertexInternal).Distinct().ToArray();
            // Distinct compares whole bytes, so two corners of the same type with different
            // direction bits also count as conflicting.
            if (vs.Length > 1)
            {
                string msg = string.Join(",", vs.Select(x => new TerrainCode(x)).Select(x => string.Format("Code:{0} TypeId:{1}",x.Code,x.TypeId)).ToArray());
                throw new InvalidOperationException(string.Format("隣接して異なる種類の頂点地形が指定されています。{0}", msg));
            }

            // 地形指定がない
            if (vs.Length == 0)
            {
                // No corner is a vertex, so the top-left code is returned as it is.
                return lt;
            }

            // Example: corners 0xA0, 0x05, 0xA0, 0x05 give the single vertex 0xA0 and flags 0x0A,
            // producing 0xAA.
            int code = (vs[0] & 0xF0) | GetDirectionFlag(cs);

            return (byte)code;
        }

        private static int GetDirectionFlag(byte[] vertexes)
        {
            // 00001111 (4直接足した合計数をフラグに
            int dirFlag = 0x0F;

            // Bit i stands for corner i in the order lt, rt, rb, lb and is cleared when that
            // corner is a vertex, so set bits mark non-vertex corners; four vertex corners give 0,
            // which is not directed.
            for (int i = 0; i < 4; i++)
            {
                // 本体コードポジションから1ビット左方向に移動させて、抜く
                if (IsVertexInternal(vertexes[i]))
                    dirFlag &= ~(0x01 << i);
            }

            return dirFlag;
        }
    }
}
