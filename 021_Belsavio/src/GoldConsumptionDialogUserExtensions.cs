/*
 * Asks the user to confirm before gold is spent. The GoldConsumptionDialogManager in the user's
 * data bag decides whether a price needs confirming, and a warning dialog is shown on the user's
 * dialog group only in that case.
 */
using System.Threading;
using Belsavio.Common;
using WelneLio.UI.Controls;
using System.Threading.Tasks;
using I2.Loc;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;

public static class GoldConsumptionDialogUserExtensions {

    /// <summary>
    /// データバッグより<see cref="GoldConsumptionDialogManager"/>を取得し、
    /// ゴールド消費確認を行う。
    /// ダイアログによる処理が必要ない場合は即時return です。
    /// </summary>
    /// <param name="user">GoldConsumptionDialogUserの対象。</param>
    /// <param name="price">消費ゴールド額。</param>
    /// <param name="message">文言を変えたい場合に設定。null時はデフォルトを使用。</param>
    /// <param name="ct">キャンセルトークン。</param>
    /// <returns>trueで次へ進む。</returns>
    public static Task<bool> ConfirmGoldConsumptionAsync(this IGoldConsumptionDialogUser user, long price, string message = null, CancellationToken ct = default) {
        var manager = user.GetDataBagValue<GoldConsumptionDialogManager>();

        // When no confirmation is needed, the answer is an already completed true, so the caller
        // goes on without any dialog.
        return manager.IsConfirmable(price)
            ? ShowConfirmGoldConsumptionAsync(user, price, message, ct)
            : Task.FromResult(true);
    }

    /// <summary>
    /// ゴールド消費ダイアログを表示し、キャンセルされたかどうか返す。
    /// 戻り値がtrueであれば処理を続行。
    /// </summary>
    /// <param name="user">GoldConsumptionDialogUserの対象。</param>
    /// <param name="price">消費ゴールド額。</param>
    /// <param name="message">文言を変えたい場合に設定。null時はデフォルトを使用。</param>
    /// <param name="ct">キャンセルトークン。</param>
    /// <returns>trueで次へ進む。</returns>
    public static Task<bool> ShowConfirmGoldConsumptionAsync(this IGoldConsumptionDialogUser user, long price, string message = null, CancellationToken ct = default) {
        // The default text is formatted with the price even when a message is given. message
        // replaces that text only when it is not null; with message null and price 500, the
        // localized format is shown with 500 filled in.
        var defaultText = string.Format(ScriptLocalization.TermDefinition_GoldConsumptionDialogUserExtensions.ShowConfirmGoldConsumptionTextFormat, price);

        // The warning dialog's bool is returned as is, and the caller continues only on true.
        return user.GetDialogGroup().ShowWarningMessageAsync(message ?? defaultText, ct);
    }
}
