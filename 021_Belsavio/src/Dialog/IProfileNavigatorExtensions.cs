/*
 * Routes profile-related requests from an IProfileNavigatorUser to the ProfileNavigator held in
 * its data bag. The profile dialog and the alliance shortcut get back a navigation result. When
 * that result asks for a transition, the caller's navigator is sent to the result's key and group
 * model without waiting, so the returned task does not cover the page change. The remaining
 * methods forward to the navigator and return its task unchanged.
 */
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages;
using Belsavio.Pages.Alliance;
using WelneLio;
using WelneLio.UI.Controls;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using TaskNavigation.GroupNavigation;

namespace Belsavio.Dialog {

    public static class IProfileNavigatorExtensions {

        /// <summary>
        /// プロフィールダイアログにナビゲートします。
        /// </summary>
        /// <param name="dialogUser">プロフィールダイアログの呼び出し元。</param>
        /// <param name="user">表示したいユーザー。</param>
        /// <param name="mode">表示モード。</param>
        /// <param name="ct">キャンセルするための<see cref="CancellationToken"/>。</param>
        public static Task ShowProfileNavigatableDialogAsync(this IProfileNavigatorUser dialogUser, IUser user,
            ProfileDialogModel.MenuMode mode = ProfileDialogModel.MenuMode.VisibleAllianceButton,
            CancellationToken ct = default) {

            // mode defaults to VisibleAllianceButton when the caller does not pass one.
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // dialogUser is cast to UnityEngine.Object for the Then call; the cast throws
            // InvalidCastException if the implementer is not a UnityEngine.Object.
            return navigator
                .ShowAsync(user,mode, ct)
                .Then(t => {
                    var result = t.Result;

                    // Without a transition, the dialog's completion is all that happens.
                    if(result.HasTransition) {
                        var pg = dialogUser.GetNavigator();

                        // FireAndForget starts the navigation without awaiting it, so the caller's
                        // task ends when the dialog is done, not when the new page appears.
                        pg.NavigateAsync(result.Key, result.GroupModel).FireAndForget();
                    }
                }, (UnityEngine.Object)dialogUser);
        }

        /// <summary>
        /// プロフィールダイアログを介さずアライアンス画面に遷移します。
        /// </summary>
        /// <param name="dialogUser">プロフィールダイアログの呼び出し元。</param>
        /// <param name="setting">アライアンスの設定。</param>
        public static Task NavigateAllianceProfileAsync(this IProfileNavigatorUser dialogUser, AllianceGroupSetting setting) {
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // The result is built directly from the alliance setting, and no dialog is shown.
            var result = navigator.CreateNavigationResult(setting);

            if(result.HasTransition) {
                var pg = dialogUser.GetNavigator();

                pg.NavigateAsync(result.Key, result.GroupModel).FireAndForget();
            }

            // Everything above runs synchronously, so an already completed task is returned even
            // though the navigation may still be running.
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// 聖戦(R7)ダイアログに遷移します。
        /// </summary>
        /// <param name="dialogUser">画面遷移する呼び出し元。</param>
        /// <param name="user">対象のユーザー情報。</param>
        /// <param name="ct">キャンセルするための<see cref="CancellationToken"/>。</param>
        /// <returns>聖戦(R7)ページの結果。遷移しない場合はnull。</returns>
        public static Task<ProfileNavigationResult> NavigateValiantProfileAsync(this IProfileNavigatorUser dialogUser, IUser user, CancellationToken ct) {
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // Unlike ShowProfileNavigatableDialogAsync, this method hands the
            // ProfileNavigationResult back instead of navigating, and the caller acts on it.
            return navigator.ShowValiantAsync(user, ct);
        }

        /// <summary>
        /// プレイヤー検索結果ダイアログを表示する
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー</param>
        /// <param name="username">ユーザー名</param>
        /// <returns>プレイヤー検索結果ダイアログ</returns>
        public static Task<IUser> ShowUserSearchDialogAsync(this IProfileNavigatorUser dialogUser, string username) {
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // The search dialog and its result come entirely from the navigator.
            return navigator.ShowUserSearchDialogAsync(username);
        }

        /// <summary>
        /// 指定したユーザーが捕虜にしたフレイムヴァリアント一覧の更新します
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー。</param>
        /// <param name="user">ユーザー。</param>
        /// <param name="worldId">ワールドID。</param>
        /// <param name="userId">ユーザーID。</param>
        /// <param name="ct">キャンセルトークン</param>
        public static Task ShowCapturedValiantsDialogAsync(this IProfileNavigatorUser dialogUser, IUser user, int worldId, int userId, CancellationToken ct) {
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // worldId and userId are passed along with user without any check here.
            return navigator.ShowCapturedValiantsDialogAsync(user, worldId, userId, ct);
        }

        /// <summary>
        /// 有効な称号(オーナー)を付与する
        /// </summary>
        /// <param name="dialogUser">ダイアログユーザー。</param>
        /// <param name="target">付与対象のユーザーデータ</param>
        /// <param name="ct">キャンセルトークン</param>
        public static Task<bool> AssignEffectiveTitleAsync(this IProfileNavigatorUser dialogUser, UserOutlineForWorldSearch target, CancellationToken ct) {
            var navigator = dialogUser.GetDataBagValue<ProfileNavigator>();

            // The navigator's bool result is returned unchanged.
            return navigator.AssignEffectiveTitleAsync(target, ct);
        }
    }
}
