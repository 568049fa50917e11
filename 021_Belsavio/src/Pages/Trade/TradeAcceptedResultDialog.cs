/*
 * Empty dialog class; all of its behaviour is inherited from DialogBase.
 */
namespace Belsavio.Pages.Trade
{
	public class TradeAcceptedResultDialog : TaskNavigation.Navigatables.Dialogs.DialogBase
	{
	}
}
