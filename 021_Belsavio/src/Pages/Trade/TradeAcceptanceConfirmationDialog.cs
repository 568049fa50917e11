/*
 * Empty dialog class; all behaviour comes from ResultDialogBase typed with System.Null.
 */
namespace Belsavio.Pages.Trade
{
	public class TradeAcceptanceConfirmationDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<System.Null>
	{
	}
}
