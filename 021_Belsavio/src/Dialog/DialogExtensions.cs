using System;
using WelneLio;
using UnityEngine;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using System.Reactive.Disposables;
using TaskNavigation.Navigatables;
using System.Reactive.Linq;
using WelneLio.UI.Controls;
using System.Collections.Generic;
using UnityEngine.UI;
using Belsavio.Pages;
using Belsavio.Common;
using Belsavio.Controls;

namespace Belsavio.Dialog {

    /// <summary>
    /// IDialogUserの拡張メソッドを記述したクラスです。
    /// </summary>
    public static class DialogExtensions {

        /// <summary>
        /// 現在ページ格納されているダイアログのグループを取得します。
        /// </summary>
        /// <returns>現在ページのダイアログのグループ。</returns>
        public static DialogGroup GetDialogGroup(this IDialogUser x) {
            // The group is cached in the data bag on first use, so later calls return the same
            // instance for this user.
            var group = x.GetDataBagValue<DialogGroup>();
            if (group == null) {

                // Falls back to whatever dialog group the current page of the main scene holds.
                group = MainScene.Current.GetCurrentPageDialogGroup();

                var ct = x.GetNavigationToken();
                // The cached entry is tied to the navigation token, so it is released when that
                // token ends.
                ct.PropagateTo(x.SetDataBagValue(group));
            }

            return group;
        }

        /// <summary>
        /// Shows a message dialog under the header on the user's dialog group; see MessageDialog.
        /// </summary>
        public static MessageDialog ShowMessageDialog(this IDialogUser x, string header) {
            return new MessageDialog(x.GetDialogGroup(), header);
        }

        /// <summary>
        /// Shows the unlock dialog on the user's dialog group and answers its result.
        /// </summary>
        public static System.Threading.Tasks.Task<Belsavio.Pages.Valiant.ValiantUnlockInfoDialogModel.DialogResult> Activate(this Belsavio.Pages.Valiant.ValiantUnlockInfoDialogModel model, IDialogUser user, System.Threading.CancellationToken ct) {
            return user.GetDialogGroup().ShowResultDialogAsync<Belsavio.Pages.Valiant.ValiantUnlockInfoDialogModel.DialogResult>(model, ct);
        }

        /// <summary>
        /// Tells the user on their dialog group that the unlock purchase was not settled.
        /// </summary>
        public static System.Threading.Tasks.Task ShowErrorDialog(this Belsavio.Pages.Valiant.ValiantUnlockInfoDialogModel model, IDialogUser user, System.Threading.CancellationToken ct) {
            return user.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_PaymentController.FailedToSettlement, TextAlignment.Left, ct);
        }

        /// <summary>
        /// ページのメソッドを実行することで対象のビューに、ダイアログのグループを格納します。
        /// </summary>
        /// <typeparam name="Page">ページビューの型。</typeparam>
        /// <param name="page">ページのインスタンス。</param>
        public static DialogGroup CreateDialogGroup<Page>(this Page page)
            where Page : PageViewBase<MainScene> {
            // A null page yields a null group rather than throwing.
            if (page == null)
                return null;

            // The last argument is passed as 1; the two panels are the normal UI area and the area
            // used during TAP FEVER.
            var group = page.MainScene.DialogManager.Create(
                page.MainScene.ScreenSetting.UpperPanel.gameObject, //UI表示領域 通常時
                page.MainScene.LowerPanel.gameObject, //UI表示領域 TAP FEVER時
                page.NavigationToken,
                1);

            var ct = page.NavigationToken;
            // Stored in the page's data bag and tied to the page's navigation token, so
            // GetDialogGroup finds this group later.
            ct.PropagateTo(page.SetDataBagValue(group));

            var dramaManager = page.GetDataBagValue<DramaManager>();
            // Only pages that carry a DramaManager have it watch the new group.
            dramaManager?.Observe(group);

            return group;
        }

        /// <summary>
        /// シーンがダイアログ表示に移行した場合にメニュー系のパネル群を非表示にし、
        /// 解除された場合に再度表示するように設定を行います。
        /// </summary>
        /// <param name="user">ダイアログ表示ユーザー。</param>
        /// <param name="panels">メニュー系のパネル群。</param>
        /// <param name="additionalConditionChanged">設定変更検知用のデリゲート。</param>
        /// <returns>IDisposableインターフェースを実装したオブジェクト。</returns>
        public static IDisposable HideOnDialogShown(this IDialogUser user, IEnumerable<CanvasGroup> panels, IObservable<bool> additionalConditionChanged = null) {

            var disposables = new CompositeDisposable();

            var group = user.GetDialogGroup();

            // Without a group there is nothing to observe, so an empty disposable is returned and
            // the panels are left as they are.
            if (group == null)
                return disposables;

            if (additionalConditionChanged == null)
                additionalConditionChanged = Observable.Empty<bool>();

            // Counts open dialogs plus active extra conditions. Panels hide on the 0 to 1 step and
            // show again on the 1 to 0 step, so nested dialogs do not flicker them.
            int dialogCount = 0;

            // A true from the extra condition counts as one more opening; a false counts as one
            // closing.
            var open = Observable.Merge(
                group.DialogShowing.Select(x => default(bool)),
                additionalConditionChanged.Where(x => x).Select(x => default(bool))
            );
            var close = Observable.Merge(
                group.DialogClosed.Select(x => default(bool)),
                additionalConditionChanged.Where(x => !x).Select(x => default(bool))
            );

            disposables.Add(open.Subscribe(_ => {
                ++dialogCount;
                if (dialogCount == 1) {
                    SetMenuPanelActive(panels, false);
                }
            }),
            close.Subscribe(_ => {
                // Clamped at zero so a close without a matching open cannot drive the count
                // negative.
                if (dialogCount > 0)
                    --dialogCount;

                if (dialogCount == 0) {
                    SetMenuPanelActive(panels, true);
                }
            }));

            // On dispose the count is reset and the panels are always shown again, even if a
            // dialog is still open.
            disposables.Add(() => {
                dialogCount = 0;
 
                SetMenuPanelActive(panels, true);
            });

            return disposables;
        }

        /// <summary>
        /// Alpha, interactable and blocksRaycasts are switched together, so hidden panels are
        /// invisible and also take no taps.
        /// </summary>
        static void SetMenuPanelActive(IEnumerable<CanvasGroup> panels, bool isActive) {
            foreach (var i in panels) {
                i.alpha = isActive ? 1.0f : 0;
                i.interactable = isActive;
                i.blocksRaycasts = isActive;
            }
        }

        /// <summary>
        /// The error message of a failed request, in a warning with an Ok button.
        /// </summary>
        public static System.Threading.Tasks.Task OpenWebCommonErrorDialogAsync(this IDialogUser x, string message) {
            return x.GetDialogGroup().ShowWarningMessageAsync(message, CommonDialogMode.Ok);
        }

        /// <summary>
        /// Shows the message dialog of the model modally on the user's dialog group.
        /// </summary>
        public static System.Threading.Tasks.Task LaunchAsync(this CommonDialogModelBase model, IDialogUser x) {
            return x.GetDialogGroup().ShowModalDialogAsync(model);
        }

        /// <summary>
        /// Shows the text of the dialogue term on the user's dialog group until it is confirmed.
        /// </summary>
        public static System.Threading.Tasks.Task ShowDialogueDialog(this IDialogUser user, string term) {
            return user.GetDialogGroup().ShowConfirmationMessageAsync(term.Localize());
        }

        /// <summary>
        /// Shows the model's dialog, modal, on the user's dialog group and answers its result.
        /// </summary>
        public static System.Threading.Tasks.Task<T> PushModelAsync<T>(this IDialogUser user, object model, System.Threading.CancellationToken ct) {
            return user.GetDialogGroup().ShowModalResultDialogAsync<T>(model, ct);
        }

        /// <summary>
        /// Shows the dialog of the model on the user's dialog group (under parent, if given) until
        /// it closes; a model that observes its dialog is sent the result the dialog closed with.
        /// </summary>
        public static async System.Threading.Tasks.Task ShowDialogModel(this IDialogUser x, object model, GameObject parent = null, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken)) {
            var observer = model as IObserver<object>;
            try {
                var dialog = await x.GetDialogGroup().ShowAsync(model, ct, parent);
                observer?.OnNext(await dialog.Closed);
                observer?.OnCompleted();
            } catch (Exception e) {
                observer?.OnError(e);
                throw;
            }
        }

        /// <summary>
        /// Shows the movie player of the model on the user's dialog group, beside any modal dialog, and gives it at
        /// once; the model's close task ends when it closes.
        /// </summary>
        public static Belsavio.Pages.Startup.MoviePlayerDialog ShowDialog(this IDialogUser x, Belsavio.Pages.Startup.MoviePlayerDialogModel model) {
            var group = x.GetDialogGroup();
            Belsavio.Pages.Startup.MoviePlayerDialog dialog = null;
            using (group.DialogShowing.Where(d => d.DataContext == model).Subscribe(d => dialog = (Belsavio.Pages.Startup.MoviePlayerDialog)d)) {
                model.CloseCancellableTask = group.ShowAsync(model, System.Threading.CancellationToken.None);
            }
            return dialog;
        }
    }

    /// <summary>
    /// The dialogs that views open by their model, each with the result it closes with.
    /// </summary>
    public interface IDialogCatalog {
        DialogResource<Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel, Belsavio.DataModels.TimeOfDay> BoostDailyBarrierSetting { get; }
    }

    public class DialogCatalog : IDialogCatalog {
        public DialogResource<Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel, Belsavio.DataModels.TimeOfDay> BoostDailyBarrierSetting { get; } = new DialogResource<Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel, Belsavio.DataModels.TimeOfDay>();
    }

    /// <summary>
    /// One dialog of the catalog: its model shown modally on the user's dialog group.
    /// </summary>
    public class DialogResource<TModel, TResult> {
        public System.Threading.Tasks.Task<TResult> ShowAndWaitForResultAsync(IDialogUser user, TModel model) {
            return user.GetDialogGroup().ShowModalResultDialogAsync<TResult>(model);
        }
    }

    /// <summary>
    /// Shows a message dialog model on the current page's dialog group when run.
    /// </summary>
    public class ShowMessageDataLauncher {
        readonly CommonDialogModel _model;

        ShowMessageDataLauncher(CommonDialogModel model) {
            _model = model;
        }

        public static ShowMessageDataLauncher Generate(CommonDialogModel model) {
            return new ShowMessageDataLauncher(model);
        }

        /// <summary>
        /// Shows the dialog on subscription; gives true when it closed with Ok.
        /// </summary>
        public IObservable<bool> TaskRunAsObserable() {
            return Observable.FromAsync(() => MainScene.Current.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<bool>(_model));
        }
    }
}
