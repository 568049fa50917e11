using System;
using System.Collections.Generic;
using GeneratedCommon;


namespace Belsavio.DataModels
{
    /// <summary>
    /// ポジションインテックスです。
    /// 上位16ビットにX座標、下位16ビットにY座標を保持しています。
    /// </summary>
    public struct PositionIndex : ITypeAlias<int>, ITypeAlias, IEquatable<PositionIndex>
    {
        /// <summary>
        /// 無効値を表す定数です。
        /// </summary>
        public static readonly PositionIndex Invalid = new PositionIndex(-2147450880);

        /// <summary>
        /// 座標比較子です。
        /// </summary>
        public static readonly IEqualityComparer<PositionIndex> Comparer = new PositionIndexComparer();

        /// <summary>
        /// Equality and hashing use only the packed int, so two indexes are equal exactly when
        /// their X and Y are.
        /// </summary>
        private class PositionIndexComparer : IEqualityComparer<PositionIndex>
        {
            public bool Equals(PositionIndex x, PositionIndex y) => x == y;

            public int GetHashCode(PositionIndex obj) => obj.GetHashCode();
        }

        /// <summary>
        /// index要素です。
        /// </summary>
        private readonly int _value;

        /// <summary>
        /// 要素を返却します。
        /// </summary>
        /// <returns>要素を返却します。</returns>
        public int Value => _value;

        /// <summary>
        /// 要素を返却します。
        /// </summary>
        /// <returns>要素を返却します。</returns>
        object ITypeAlias.Value => _value;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="value">整数値</param>
        public PositionIndex(int value)
        {
            // Takes an already packed value as is. Use the (x, y) constructor for coordinates.
            _value = value;
        }

        /// <summary>
        /// 整数値へ変換する明示的な演算子です。
        /// </summary>
        /// <param name="x">要素</param>
        /// <returns>整数値を返却します。</returns>
        public static explicit operator int(PositionIndex x) => x._value;

        /// <summary>
        /// 整数値から変換する明示的な演算子です。
        /// </summary>
        /// <param name="x">整数値</param>
        /// <returns>要素を返却します。</returns>
        public static explicit operator PositionIndex(int x) => new PositionIndex(x);

        /// <summary>
        /// 等価演算子です。
        /// </summary>
        /// <param name="x">値</param>
        /// <param name="y">値</param>
        /// <returns>等価であれば真を返却します。</returns>
        public static bool operator ==(PositionIndex x, PositionIndex y) => x._value == y._value;

        /// <summary>
        /// 不等価演算子です。
        /// </summary>
        /// <param name="x">値</param>
        /// <param name="y">値</param>
        /// <returns>不等価であれば真を返却します。</returns>
        public static bool operator !=(PositionIndex x, PositionIndex y) => !(x._value == y._value);

        /// <summary>
        /// 等価メソッドです。
        /// </summary>
        /// <param name="other">対象</param>
        /// <returns>等価であれば真を返却します。</returns>
        public bool Equals(PositionIndex other) => _value.Equals(other._value);

        /// <summary>
        /// 等価メソッドです。
        /// </summary>
        /// <param name="obj">対象</param>
        /// <returns>等価であれば真を返却します。</returns>
        public override bool Equals(object obj) => (obj is PositionIndex) ? _value.Equals(((PositionIndex)obj)._value) : false;

        /// <summary>
        /// ハッシュコードを返却します。
        /// </summary>
        /// <returns>ハッシュコードを返却します。</returns>
        public override int GetHashCode() => _value.GetHashCode();

        /// <summary>
        /// 座標値から構築するコンストラクタです。
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public PositionIndex(int x, int y)
        {
            // Only the upper end is capped: 40000 becomes 32767, while negative values pass
            // through unchanged.
            x = Math.Min(x, 0x00007FFF);
            y = Math.Min(y, 0x00007FFF);

            // X goes in the upper 16 bits and Y in the low 16 bits. Y is masked so that a negative
            // Y does not overwrite X. Example: (3, -2) gives 0x30000 | 0xFFFE = 0x3FFFE = 262142.
            // X reads it back with an arithmetic right shift (3). Y shifts left then right, which
            // restores its sign (-2).
            _value = x << 16 | y & 0x0000FFFF;
        }

        /// <summary>
        /// X座標を返却します。
        /// </summary>
        /// <returns>X座標を返却します。</returns>
        public int X => _value >> 16;

        /// <summary>
        /// Y座標を返却します。
        /// </summary>
        /// <returns>Y座標を返却します。</returns>
        public int Y => _value << 16 >> 16;

        /// <summary>
        /// index座標を返却します。
        /// </summary>
        /// <returns>index座標を返却します。</returns>
        public int Index => _value;

        /// <summary>
        /// 座標値へ暗黙に変換するキャスト演算子です。
        /// </summary>
        /// <param name="p">原本</param>
        /// <returns>複製を返却します。</returns>
        public static implicit operator Position(PositionIndex p) => new Position(p.X, p.Y);

        /// <summary>
        /// 座標値から暗黙に変換するキャスト演算子です。
        /// </summary>
        /// <param name="p">原本</param>
        /// <returns>複製を返却します。</returns>
        public static implicit operator PositionIndex(Position p) => (p == null) ? Invalid : new PositionIndex(p.X, p.Y);

        /// <summary>
        /// 文字列表現を返却します。
        /// </summary>
        /// <returns>文字列表現を返却します。</returns>
        public override string ToString() => "{\"x\":" + X + ",\"y\":" + Y + "}";

        /// <summary>
        /// 一定距離内の座標を列挙します。
        /// </summary>
        /// <param name="radius">半径</param>
        /// <returns>一定距離内の座標を返却します。</returns>
        public IEnumerable<PositionIndex> Range(int radius)
        {
            // Walks the square from (X - radius, Y - radius) to (X + radius, Y + radius), row by
            // row with Y as the outer loop. A radius of 1 yields 9 positions, 0 yields only this
            // one, and a negative radius yields none. Nothing is computed until the result is
            // enumerated.
            var minX = X - radius;
            var maxX = X + radius;
            var minY = Y - radius;
            var maxY = Y + radius;

            for (var y = minY; y <= maxY; y++)
            {
                for (var x = minX; x <= maxX; x++)
                {
                    yield return new PositionIndex(x, y);
                }
            }
        }

        #region 以下、足りていない演算子
        /// <summary>
        /// 加算演算子です。
        /// </summary>
        /// <param name="p">対象Aです。</param>
        /// <param name="q">対象Bです。</param>
        /// <returns>PositionIndex結果を返却します。</returns>
        public static PositionIndex operator +(PositionIndex p, PositionIndex q)
        {
            // Adds component by component and repacks through the constructor, so any sum above
            // 32767 is capped there.
            return new PositionIndex(p.X + q.X, p.Y + q.Y);
        }

        /// <summary>
        /// 減算演算子です。
        /// </summary>
        /// <param name="p">対象Aです。</param>
        /// <param name="q">対象Bです。</param>
        /// <returns>PositionIndex結果を返却します。</returns>
        public static PositionIndex operator -(PositionIndex p, PositionIndex q)
        {
            // GetDistance takes the Length of destination minus origin. From (1, 1) to (4, 5) the
            // difference is (3, 4) and the distance is 5.
            return new PositionIndex(p.X - q.X, p.Y - q.Y);
        }

        /// <summary>
        /// 反転演算子です。
        /// </summary>
        /// <param name="p">対象です。</param>
        /// <returns>PositionIndex結果を返却します。</returns>
        public static PositionIndex operator -(PositionIndex p)
        {
            // Negates each component: -(3, -2) gives (-3, 2).
            return new PositionIndex(-p.X, -p.Y);
        }

        /// <summary>
        /// 整数スカラー積を行う演算子です。
        /// </summary>
        /// <param name="a">スカラー</param>
        /// <param name="p">対象</param>
        /// <returns>スカラー結果を返却します。</returns>
        public static PositionIndex operator *(int a, PositionIndex p) => new PositionIndex(a * p.X, a * p.Y);

        /// <summary>
        /// 整数スカラー除算を行う演算子です。
        /// </summary>
        /// <param name="p">対象</param>
        /// <param name="a">スカラー</param>
        /// <returns>スカラー結果を返却します。</returns>
        public static PositionIndex operator /(PositionIndex p, int a) => new PositionIndex(p.X / a, p.Y / a);

        /// <summary>
        /// 浮動スカラー積を行う演算子です。
        /// </summary>
        /// <param name="a">スカラー</param>
        /// <param name="p">対象</param>
        /// <returns>スカラー結果を返却します。</returns>
        public static PositionVector operator *(float a, PositionIndex p) => new PositionVector(a * p.X, a * p.Y);

        /// <summary>
        /// ベクトルの長さを返却します。
        /// </summary>
        /// <returns>長さを返却します。</returns>
        public double Length => Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// 座標の距離を取得します。
        /// </summary>
        /// <param name="origin">往路原点です。</param>
        /// <param name="destination">往路終点です。</param>
        /// <returns>距離を返却します。</returns>
        public static double GetDistance(PositionIndex origin, PositionIndex destination) => (destination - origin).Length;
        #endregion
    }
}
