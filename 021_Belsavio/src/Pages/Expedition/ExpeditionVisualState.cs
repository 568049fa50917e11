/*
 * Integer ids that the expedition navigator registers as states and returns from its transitions.
 */
namespace Belsavio.Pages.Expedition
{
    internal class ExpeditionVisualState
    {
        public const int Close = 0;
        public const int Expedition = 1; //探索画面表示
        public const int ExpeditionArea = 2; //探索場所の選択画面表示
    }
}
