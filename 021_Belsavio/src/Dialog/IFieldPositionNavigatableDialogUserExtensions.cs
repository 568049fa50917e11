/*
 * Lets an IFieldPositionNavigatableDialogUser open the field-position dialogs through the
 * FieldPositionNavigatableDialogManager held in its data bag. Both methods only fetch that manager
 * and forward every argument, so the behaviour, the result and the handling of cancellation all
 * come from the manager.
 */
using System.Threading;
using WelneLio.UI.Controls;
using System.Threading.Tasks;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Controls;
using Belsavio.Common;
using Belsavio.Pages;

namespace Belsavio.Dialog {
    /// <summary>
    /// IFieldPositionNavigatableDialogManagerExtensions拡張メソッドを記述したクラスです。
    /// </summary>
    public static class IFieldPositionNavigatableDialogUserExtensions {

        /// <summary>
        /// フィールドポジションナビゲータブルダイアログを表示（フォーカスつき）。
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー。</param>
        /// <param name="name">名前。</param>
        /// <param name="position">フィールドポジション。</param>
        /// <param name="mainModal">メインモーダルかどうか。UI的な挙動を厳密に定義するため、メインモーダルはBackなどで閉じれない。</param>
        /// <param name="worldId">位置のワールドID。</param>
        /// <param name="ct">キャンセル用のトークン。</param>
        /// <returns>ダイアログの結果。</returns>
        public static Task<GlobalPosition> ShowFieldPositionNavigatableDialogAsync(this IFieldPositionNavigatableDialogUser dialogUser, string name, PositionIndex position, bool mainModal = false, int? worldId = null, CancellationToken ct = default) {
            // When omitted, mainModal, worldId and ct keep their defaults (false, null and the
            // default token) and are passed on unchanged. The manager's task yields the
            // GlobalPosition the dialog returns.
            var manager = dialogUser.GetDataBagValue<FieldPositionNavigatableDialogManager>();

            return manager.ShowFieldPositionNavigatableDialogAsync(name, position, mainModal, worldId, ct);
        }

        /// <summary>
        /// フィールドポジション送信ダイアログを表示します
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー</param>
        /// <param name="name">名前</param>
        /// <param name="globalPosition">フィールドポジション</param>
        /// <param name="ct">キャンセル用のトークン</param>
        /// <returns></returns>
        public static Task ShowFieldPositionSendDialogAsync(this IFieldPositionNavigatableDialogUser dialogUser, string name, GlobalPosition globalPosition, CancellationToken ct) {
            // The manager is looked up again on this call too. This method yields only completion,
            // with no value.
            var manager = dialogUser.GetDataBagValue<FieldPositionNavigatableDialogManager>();

            return manager.ShowFieldPositionSendDialogAsync(name, globalPosition, ct);
        }
    }
}
