/*
 * An immutable set of four integer edge widths, with constructors for uniform, per-axis and
 * per-side values and field-by-field equality; Array2D's Trimmed reports what it cut in one and
 * Extended pads by one.
 */
using System;

namespace WelneLio
{
    /// <summary>
    /// 画像の余白情報
    /// </summary>
    public struct Margin : IEquatable<Margin>
    {
        /// <summary>
        /// ゼロインスタンス
        /// </summary>
        public static readonly Margin Zero = default;

        /// <summary>
        /// 左端の余白
        /// </summary>
        public int Left { get; }

        /// <summary>
        /// 上端の余白
        /// </summary>
        public int Top { get; }

        /// <summary>
        /// 右端の余白
        /// </summary>
        public int Right { get; }

        /// <summary>
        /// 下端の余白
        /// </summary>
        public int Bottom { get; }

        /// <summary>
        /// 4方を指定したコンストラクタ
        /// </summary>
        public Margin(int left, int top, int right, int bottom)
        {
            // No range checks here; negative values are accepted and left for users such as
            // Extended to reject.
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// 水平と垂直を指定したコンストラクタ
        /// </summary>
        /// <param name="horizontalMargin">水平の余白</param>
        /// <param name="verticalMargin">垂直の余白</param>
        public Margin(int horizontalMargin, int verticalMargin)
        : this(horizontalMargin, verticalMargin, horizontalMargin, verticalMargin) { }

        /// <summary>
        /// 一様コンストラクタ
        /// </summary>
        /// <param name="margin">すべて同じマージン</param>
        public Margin(int margin) : this(margin, margin, margin, margin) { }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns>文字列化したMargin</returns>
        public override string ToString()
            => $"Left:{Left}, Top:{Top}, Right:{Right}, Bottom:{Bottom}";

        /// <summary>
        /// 同値比較
        /// </summary>
        /// <param name="other">比較対象</param>
        /// <returns>同値かどうか</returns>
        public bool Equals(Margin other)
            => Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;
        /// <summary>
        /// Boxed comparisons go through the same four-field check, and an object that isn't a
        /// Margin is never equal.
        /// </summary>
        public override bool Equals(object obj) => obj is Margin other && this.Equals(other);
        /// <summary>
        /// Folds the sides in Left, Top, Right, Bottom order with the same odd multiplier, so equal
        /// margins hash alike and the order of sides matters.
        /// </summary>
        public override int GetHashCode() =>
            (((Left.GetHashCode() * 374761393) + Top.GetHashCode()) * 374761393 + Right.GetHashCode()) * 374761393 + Bottom.GetHashCode();
        /// <summary>
        /// Matches Equals field by field, so Margin.Zero equals any margin built with all zeros,
        /// which is how Trimmed detects that nothing was cut.
        /// </summary>
        public static bool operator ==(Margin p, Margin q) => p.Left == q.Left && p.Top == q.Top && p.Right == q.Right && p.Bottom == q.Bottom;
        public static bool operator !=(Margin p, Margin q) => p.Left != q.Left || p.Top != q.Top || p.Right != q.Right || p.Bottom != q.Bottom;
    }
}
