/*
 * State ids for the troop-skin navigator: 0 is Close, 1 shows the selection page.
 */
namespace Belsavio.Pages.TroopsSkinSelection
{
    internal class TroopsSkinSelectionVisualState
    {
        public const int Close = 0;

        public const int TroopsSkinSelection = 1;
    }
}
