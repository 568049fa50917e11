/*
 * Shows the Valiant level-up confirmation through the ValiantLevelupConfirmDialogManager in the
 * user's data bag. If the dialog's result asks for a transition, it starts navigation to that
 * result's key and group model.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using Belsavio.Controls;

namespace Belsavio.Dialog {
    
    /// <summary>
    /// IValiantLevelupConfirmDialogManagerの拡張機能。
    /// </summary>
    public static class IValiantLevelupConfirmDialogManagerExtensions {

        /// <summary>
        /// ヴァリアントのレベルアップ確認ダイアログを表示します。
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー。</param>
        /// <returns>タスク。</returns>
        public static Task ShowValiantLevelupConfirmDialogAsync(this IValiantLevelupConfirmDialogUser dialogUser) {
            ValiantLevelupConfirmDialogManager manager 
                = dialogUser.GetDataBagValue<ValiantLevelupConfirmDialogManager>();

            return manager
                .ShowAsync()
                .OnSuccess(r => {
                    // OnSuccess runs only when ShowAsync succeeds, and without a transition
                    // nothing happens. The navigation is not awaited, and dialogUser must be a
                    // UnityEngine.Object for the cast.
                    if (r.HasTransition) {
                        var pg = dialogUser.GetNavigator();

                        pg.NavigateAsync(r.Key, r.GroupModel)
                            .FireAndForget();
                    }
                }, (UnityEngine.Object)dialogUser);
        }
    }
}
