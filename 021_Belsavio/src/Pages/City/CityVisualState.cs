namespace Belsavio.Pages.City
{
    /// <summary>
    /// State ids used as int keys by CityNavigator.
    /// </summary>
    internal class CityVisualState
    {
        /// <summary>
        /// 初期状態（閉じている）
        /// </summary>
        public const int Close = 0;

        /// <summary>
        /// 街表示状態。
        /// </summary>
        public const int City = 1;
    }
}
