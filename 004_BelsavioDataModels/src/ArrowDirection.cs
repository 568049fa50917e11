/*
 * Explicit codes 0 to 4, not bits; Hide is a fifth choice beside the four directions.
 */
namespace Belsavio.DataModels
{
    public enum ArrowDirection
    {
        /// <summary>右</summary>
        Right = 0,
        /// <summary>左</summary>
        Left = 1,
        /// <summary>上</summary>
        Up = 2,
        /// <summary>下</summary>
        Down = 3,
        /// <summary>隠す</summary>
        Hide = 4,
    }
}
