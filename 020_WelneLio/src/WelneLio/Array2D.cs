/*
 * Stores a rectangular grid in one flat row-major array and offers cell access by reference,
 * whole-grid fill, copying and sub-rectangle slicing. The extension methods build on these:
 * Trimmed finds the bounding box of cells that differ from a given value and hands it to Slice, or
 * to Clone when nothing is cut, reporting what was cut as a Margin; Extended pads a grid by a
 * Margin, and Magnified scales each cell into a square block. A 0 by 0 grid counts as null and is
 * what Trimmed returns when every cell matches.
 */
using System.Text;

namespace WelneLio
{
    /// <summary>
    /// 2次元配列
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public struct Array2D<T>
    {
        /// <summary>
        /// nullかどうか
        /// </summary>
        public bool IsNull => Width == 0;

        /// <summary>
        /// 値の実体
        /// </summary>
        public T[] Values { get; }

        /// <summary>
        /// 幅
        /// </summary>
        public int Width { get; }

        /// <summary>
        /// 高さ
        /// </summary>
        public int Height { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <exception cref="System.ArgumentException">幅あるいは高さが不正な値</exception>
        public Array2D(int width, int height, T defaultValue = default)
        {
            // Both dimensions must be zero or both positive; 0 by 0 is the only allowed empty
            // shape, so 3 by 0 throws.
            if(width < 0 || height < 0 || (width == 0 && height != 0) || (width != 0 && height == 0))
                throw new System.ArgumentException($"width:{width} or height:{height} is invalid");

            Width = width;
            Height = height;
            Values = new T[Width * Height];
            // The new array already holds default(T), so filling is skipped when the value equals
            // it; a null defaultValue makes the whole test false and also skips.
            if (!defaultValue?.Equals(default(T)) ?? false)
            {
                for (int i = 0; i < Values.Length; ++i)
                    Values[i] = defaultValue;
            }
        }

        /// <summary>
        /// トリムなどで生成するプライベートコンストラクタ
        /// </summary>
        /// <param name="values">配列の実体</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        private Array2D(T[] values, int width, int height)
        {
            // Takes the array as is, without copying; Clone and Slice each pass a freshly made one
            // of width times height.
            Values = values;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// インデクサ
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>値の参照</returns>
        public ref T this[int x, int y] => ref Values[GetIndex(x, y)];

        /// <summary>
        /// 添字からインデックスを取得
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>配列の添字</returns>
        private int GetIndex(int x, int y) => (y * Width) + x;

        /// <summary>
        /// 値を一律に上書きする
        /// </summary>
        /// <param name="value">上書きしたい値</param>
        public void SetAll(T value)
        {
            // Array2D is a struct but Values is an array, so every copy of the struct sees this
            // fill.
            for (int i = 0; i < Values.Length; ++i)
                Values[i] = value;
        }

        /// <summary>
        /// Array2Dのディープコピーを行う
        /// </summary>
        /// <returns>Array2Dのディープコピー</returns>
        public Array2D<T> Clone() => new Array2D<T>((T[])Values.Clone(), Width, Height);

        /// <summary>
        /// 指定範囲を切り出した新しい配列を取得する
        /// </summary>
        /// <param name="x">左上のX座標</param>
        /// <param name="width">横幅</param>
        /// <param name="y">左上のY座標</param>
        /// <param name="height">縦幅</param>
        /// <returns>取得した配列</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">取得範囲が不正な場合</exception>
        public Array2D<T> Slice(int x, int width, int y, int height)
        {
            // Only the start must be non-negative and the end within the grid; width and height
            // are the size of the cut, not its far corner.
            if (x < 0 || y < 0 || Width < (x + width) || Height < (y + height))
                throw new System.ArgumentOutOfRangeException();

            // Cells are copied row by row into a new row-major buffer, so the slice shares no
            // storage with the source. For a 4 by 3 grid, Slice(1, 2, 1, 2) copies (1,1), (2,1),
            // (1,2) and (2,2).
            var newArray = new T[width * height];
            for (int newY = 0; newY < height; ++newY)
            {
                for (int newX = 0; newX < width; ++newX)
                {
                    var orgX = x + newX;
                    var orgY = y + newY;
                    var org = Values[GetIndex(orgX, orgY)];
                    newArray[newY * width + newX] = org;
                }
            }
            return new Array2D<T>(newArray, width, height);
        }

        /// <summary>
        /// Array2Dを文字列に変換する
        /// </summary>
        /// <returns>Array2Dを文字列</returns>
        public override string ToString()
        {
            // Writes each row as comma-separated cells followed by a line break, so a 2 by 2 grid
            // gives two lines of two values.
            var builder = new StringBuilder();
            for (int y = 0; y < Height; ++y)
            {
                for (int x = 0; x < Width; ++x)
                {
                    if (x != 0)
                        builder.Append(",");
                    builder.Append(Values[GetIndex(x, y)]);
                }
                builder.AppendLine();
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// Array2Dの拡張メソッド集
    /// </summary>
    public static class Array2DExtensions
    {
        /// <summary>
        /// 左からたどっていって指定の値以外でかぶっている場所を抜いた配列を返す
        /// </summary>
        /// <typeparam name="T">型</typeparam>
        /// <param name="source">ソース</param>
        /// <param name="trimTarget">トリムする値</param>
        /// <param name="trimmedMargin">トリムされたマージン</param>
        /// <returns>トリムされた配列</returns>
        public static Array2D<T> Trimmed<T>(this Array2D<T> source, T trimTarget, out Margin trimmedMargin)
        {
            // Starts with an inverted box, left and top at the far edge and right and bottom at
            // zero, so the first differing cell sets them all; right and bottom stay inclusive
            // until incremented below.
            int top = source.Height;
            int bottom = 0;
            int left = source.Width;
            int right = 0;

            for (int y = 0; y < source.Height; ++y)
            {
                var hasCandidate = false;

                // CheckLeft and CheckRight only scan outside the box found so far, since cells
                // inside it can't widen it.
                var lineLeft = CheckLeft(y);
                // Before any hit, left equals Width, so a row with no differing cell returns Width
                // and is skipped; after a hit, lineLeft is at most left and every row gets
                // through.
                var foundPutSpotOnLeft = lineLeft != source.Width;
                if (foundPutSpotOnLeft)
                {
                    if (lineLeft < left)
                    {
                        left = lineLeft;
                        hasCandidate = true;
                    }

                    var lineRight = CheckRight(y);
                    if (lineRight > right)
                    {
                        right = lineRight;
                        hasCandidate = true;
                    }

                    // A row that didn't widen the box still counts for top and bottom if it has a
                    // differing cell between lineLeft and lineRight; rows made only of trimTarget
                    // never move them.
                    if (hasCandidate || CheckCenter(lineLeft, lineRight, y))
                    {
                        if (y < top)
                            top = y;
                        if (y > bottom)
                            bottom = y;
                    }
                }
            }

            // No cell differed: the whole grid is margin, reported as Width on the left and Height
            // on the top, with a 0 by 0 result.
            if (left == source.Width && right == 0 && top == source.Height && bottom == 0)
            {
                trimmedMargin = new Margin(source.Width, source.Height, 0, 0);
                return new Array2D<T>(0, 0);
            }

            // Makes right and bottom exclusive so Width - right and Height - bottom are the cut
            // counts. A 5 by 4 grid whose only differing cells are (1,1) and (3,2) ends with left
            // 1, right 4, top 1 and bottom 3, giving margin 1,1,1,1 and a 3 by 2 slice.
            ++right;
            ++bottom;

            trimmedMargin = new Margin(
                left,
                top,
                source.Width - right,
                source.Height - bottom);

            // Nothing to cut, so a copy is returned rather than the source itself, keeping the
            // result's array separate.
            if(trimmedMargin == Margin.Zero)
                return source.Clone();

            var height = bottom - top;
            var width = right - left;
            return source.Slice(left, width, top, height);

            // 左にかぶっているかどうか
            int CheckLeft(int y)
            {
                // Reads the current value of the outer left, which shrinks as rows are processed;
                // returns left unchanged when nothing before it differs.
                for (int x = 0; x < left; ++x)
                {
                    if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(source[x, y], trimTarget))
                    {
                        return x;
                    }
                }
                return left;
            }

            // 右にかぶっているかどうか
            int CheckRight(int y)
            {
                // Scans from the right edge down to just past the current right, returning right
                // when nothing beyond it differs.
                for (int x = source.Width - 1; x > right; --x)
                {
                    if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(source[x, y], trimTarget))
                    {
                        return x;
                    }
                }
                return right;
            }

            // 真ん中するかどうか
            bool CheckCenter(int left, int right, int y)
            {
                // These parameters hide the outer left and right; the scan is inclusive at both
                // ends.
                for (int x = left; x <= right; ++x)
                {
                    if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(source[x, y], trimTarget))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 指定のマージン分だけ周囲を広げた、新しい配列を作る。
        /// </summary>
        /// <typeparam name="T">型</typeparam>
        /// <param name="source">ソース</param>
        /// <param name="appendValue">増やす側に書き込む値</param>
        /// <param name="margin">増やすマージン</param>
        /// <returns>増やした配列</returns>
        public static Array2D<T> Extended<T>(this Array2D<T> source, T appendValue, Margin margin)
        {
            // Negative sides throw; zero on every side just copies the grid.
            if (margin.Left < 0 || margin.Top < 0 || margin.Right < 0 || margin.Bottom < 0)
                throw new System.ArgumentOutOfRangeException("margin can not be minus");

            var orgHeight = source.Height;
            var orgWidth = source.Width;
            // The new grid starts filled with appendValue and the source is copied in at offset
            // (Left, Top): a 2 by 2 source with Margin(1, 0, 1, 0) becomes 4 by 2 with the source
            // in columns 1 and 2. Padding a 0 by 0 source on one axis only fails the constructor's
            // shape check and throws.
            var array = new Array2D<T>(orgWidth + margin.Left + margin.Right, orgHeight + margin.Top + margin.Bottom, appendValue);

            for (int y = 0; y < orgHeight; ++y)
                for (int x = 0; x < orgWidth; ++x)
                    array[x + margin.Left, y + margin.Top] = source[x, y];

            return array;
        }

        /// <summary>
        /// 配列を拡大（ドット絵）する
        /// </summary>
        /// <param name="source">ソース</param>
        /// <param name="magnification">倍率</param>
        /// <returns>拡大したソース</returns>
        public static Array2D<T> Magnified<T>(this Array2D<T> source, ushort magnification)
        {
            // Each cell becomes a magnification by magnification block: a 2 by 1 grid at 3 becomes
            // 6 by 3, with cell (1,0) filling x 3 to 5 and y 0 to 2. A magnification of 0 yields a
            // 0 by 0 grid.
            var height = source.Height * magnification;
            var width = source.Width * magnification;
            var result = new Array2D<T>(width, height);

            for(int srcY = 0; srcY < source.Height; ++srcY)
            {
                for(int srcX = 0; srcX < source.Width; ++srcX)
                {
                    var srcValue = source[srcX, srcY];

                    for (int magnifyY = 0; magnifyY < magnification; ++magnifyY)
                    {
                        for (int magnifyX = 0; magnifyX < magnification; ++magnifyX)
                        {
                            var dstX = srcX * magnification + magnifyX;
                            var dstY = srcY * magnification + magnifyY;

                            result[dstX, dstY] = srcValue;
                        }
                    }
                }
            }

            return result;
        }
    }
}
