/*
 * State ids for the chest navigator: 0 is Close, 1 shows the inventory page.
 */
namespace Belsavio.Pages.TreasureBox
{
    internal class TreasureBoxVisualState
    {
        public const int Close = 0;

        public const int TreasureBoxInventory = 1;
    }
}
