/*
 * Page where an equipment item is picked for upgrading, filtered by body part through five tabs.
 * StartInternal runs OnStart, which binds the current model and binds again on every DataContext
 * change. After that, OnStart refreshes the list, the selected tab or the scroll position when the
 * model reports that property. Turning a tab on writes its part to the model's Part, and the sort
 * button writes a chosen sort to CurrentSort. Callers await AwaitEquipmentClick for the chosen
 * equipment and AwaitReturn for the back button. Dispose stores the scroll position in the model
 * so a later binding can restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// 機能：鍛冶
    /// 画面：ITEM001：アイテムリスト表示
    /// Belsavio.Pages.Smithy / SmithyUpgradeEquipmentSelectionPage
    /// </summary>
    [DataContextType(typeof(SmithyInventoryEquipmentSelectionPageModel))]
    public partial class SmithyUpgradeEquipmentSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser, ISortDialogUser
    {
        #region Fields
        // タイトルテキスト
        [SerializeField]
        private Text _titleText;
        // 並び替えボタン
        [SerializeField]
        private CommonButton _sortButton;
        // リストのスクロールマネージャ
        [SerializeField]
        private ScrollRectManager _scrollManager;
        // 装備リスト取得中のメッセージ
        [SerializeField]
        private Text _contentListText;
        // 装備のリスト
        [SerializeField]
        private VirtualizingGridListView _contentListView;
        // タブ切り替え
        [SerializeField]
        private List<Toggle> _tabToggles;
        // 一つ戻るボタン
        [SerializeField]
        private CommonButton _returnButton;
        /// <summary>
        /// Completed by the first equipment click, or cancelled through AwaitEquipmentClick; being
        /// a single instance it stays so afterwards.
        /// </summary>
        private TaskCompletionSource<Belsavio.DataModels.Equipment> _tcs = new TaskCompletionSource<Belsavio.DataModels.Equipment>();
        #endregion Fields

        #region Properties
        Type IDataContextType.DataContextType => typeof(SmithyInventoryEquipmentSelectionPageModel);

        public SmithyInventoryEquipmentSelectionPageModel ViewModel => (SmithyInventoryEquipmentSelectionPageModel)DataContext;
        #endregion Properties

        #region Methods

        private void OnStart()
        {
            // Every new DataContext repeats the full binding. The subscriptions made by
            // SetBindingThis go into DataContextDisposables.
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null model leaves the page unbound, because every following step reads from
                // ViewModel.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetPart(ViewModel?.Part ?? default(BodyPart));
                // The stored position is applied after SetPart. Turning a tab on goes through
                // ChangeTab, which clears the scroll position, so the opposite order would lose
                // the restored position.
                SetViewPosition(ViewModel?.ViewPosition);
            });

            // Only ContentModels, Part and ViewPosition are handled. Any other property name falls
            // to the default case and changes nothing.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // 念のため同一プロパティかを確認(基本的にNotifyPropertyChange()で更新を判定しているため不要)
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(SmithyInventoryEquipmentSelectionPageModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(SmithyInventoryEquipmentSelectionPageModel.Part):
                        SetPart(ViewModel?.Part ?? default(BodyPart));
                        break;
                    case nameof(SmithyInventoryEquipmentSelectionPageModel.ViewPosition):
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                    default:
                        break;
                }
            });
            // Binds a model that is already present when OnStart runs, in the same order as the
            // handler above.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetPart(ViewModel?.Part ?? default(BodyPart));
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        /// <summary>
        /// The inspector list must keep this order, from index 0 for the right hand to index 4 for
        /// accessories, with at least five toggles.
        /// </summary>
        private UnityEngine.UI.Toggle BodyPartRightHandToggle => _tabToggles[0];
        private UnityEngine.UI.Toggle BodyPartHeadToggle => _tabToggles[1];
        private UnityEngine.UI.Toggle BodyPartBodyToggle => _tabToggles[2];
        private UnityEngine.UI.Toggle BodyPartLegsToggle => _tabToggles[3];
        private UnityEngine.UI.Toggle BodyPartAccessoryToggle => _tabToggles[4];

        protected override void StartInternal()
        {
            // 初期化処理実施
            OnStart();
            _titleText.text = "装備強化";
            _sortButton.Label = "並べ替え";
        }

        private void SetBindingThis(SmithyInventoryEquipmentSelectionPageModel value)
        {
            // All five tabs get their label and change handler, whichever part is selected.
            InitializeTab(BodyPart.RightHand, value);
            InitializeTab(BodyPart.Head, value);
            InitializeTab(BodyPart.Body, value);
            InitializeTab(BodyPart.Legs, value);
            InitializeTab(BodyPart.Accessory, value);

            DataContextDisposables.Add(TaskApplicationExtensions.Subscribe(_sortButton.Click, _ =>
            {
                // A null result from the sort dialog keeps the current sort. Any other result is
                // written to the model's CurrentSort.
                return this.ShowSortDialog(SortLocation.SmithyUpgradeEquipment, value.CurrentSort, this.GetNavigationToken())
                    .OnSuccess(result =>
                    {
                        if (result != null)
                        {
                            value.CurrentSort = result;
                        }
                    });
            }));

            // 決定
            DataContextDisposables.Add(TaskApplicationExtensions.Subscribe(_contentListView.ItemClicked, OnContentItemClicked));
        }

        /// <summary>
        /// タブを「有効」にできるかで初期化
        /// </summary>
        /// <param name="part"></param>
        private void InitializeTab(BodyPart part, SmithyInventoryEquipmentSelectionPageModel value)
        {
            // 該当するタイプのタブ
            var tabText = TermExtensions.Format(part);
            var tab = GetBodyPartTab(part);
            // The label is written to the first Text component found under the toggle.
            tab.GetComponentInChildren<Text>().text = tabText;
            // The subscription is added to DataContextDisposables together with the other
            // bindings.
            DataContextDisposables.Add(tab.onValueChanged.AsObservable().Subscribe(isOn => ChangeTab(part, isOn, value)));
        }

        /// <summary>
        /// その部位のタブを返す
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        private UnityEngine.UI.Toggle GetBodyPartTab(BodyPart part)
        {
            // Only the five tab parts map to toggles. None and LeftHand throw
            // InvalidOperationException, and any other value throws IndexOutOfRangeException.
            switch (part)
            {
                case BodyPart.RightHand: return BodyPartRightHandToggle;
                case BodyPart.Head: return BodyPartHeadToggle;
                case BodyPart.Body: return BodyPartBodyToggle;
                case BodyPart.Legs: return BodyPartLegsToggle;
                case BodyPart.Accessory: return BodyPartAccessoryToggle;

                case BodyPart.None:
                case BodyPart.LeftHand:
                    throw new InvalidOperationException($"未実装なBodyPartが選択されました。{nameof(BodyPart)}.{part}");
                default:
                    throw new IndexOutOfRangeException($"想定外なBodyPartが選択されました");
            }
        }

        /// <summary>
        /// タブに変更があったら
        /// ステータスに反映、アイテムリスト表示対象を変更
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isOn"></param>
        private void ChangeTab(BodyPart type, bool isOn, SmithyInventoryEquipmentSelectionPageModel vm)
        {
            // A toggle turning off is ignored, so only the tab being turned on acts.
            if (isOn)
            {
                // スクロール位置の記憶を初期化
                ViewPosition = null;
                // The scroll position is cleared before Part is written to the model, so the new
                // part's list does not start from the old part's stored position.
                vm.Part = type;
            }
        }

        /// <summary>
        /// ビュー位置
        /// </summary>
        private float? ViewPosition
        {
            // Both directions pass through the scroll manager, and null is a valid value either
            // way.
            get { return _scrollManager.VerticalNormalizedPosition; }
            set
            {
                _scrollManager.SetVerticalNormalizedPosition(value);
            }
        }

        private void SetContentModels(IEnumerable<EquipmentContentModel> value)
        {
            // A null list counts as empty and shows a message built from the model's current Part,
            // so ViewModel must be set whenever this runs.
            var items = value.EmptyIfNull().ToArray();

            // 装備リストが空の場合はメッセージを表示する
            _contentListText.text = items.Any() ? string.Empty : $"強化可能な{ViewModel.Part.Format()}装備はありません";

            // 装備リストへ
            _contentListView.ItemsSource = items;
        }

        /// <summary>
        /// ビュー位置
        /// </summary>
        /// <param name="value"></param>
        private void SetViewPosition(float? value)
        {
            ViewPosition = value;
        }

        /// <summary>
        /// 部位
        /// </summary>
        /// <param name="value"></param>
        private void SetPart(BodyPart value)
        {
            // Setting isOn fires onValueChanged only when the state actually changes. That runs
            // ChangeTab, which clears the scroll position and writes the same part back to the
            // model.
            GetBodyPartTab(value).isOn = true;
        }

        /// <summary>
        /// The clicked equipment completes AwaitEquipmentClick.
        /// </summary>
        private Task OnContentItemClicked(ItemEventPattern x)
        {
            // TrySetResult has no effect once the source is completed or cancelled, so only the
            // first click counts. The cast assumes every list item is an EquipmentContentModel.
            _tcs.TrySetResult(((EquipmentContentModel)x.EventArgs.Item).Equipment);
            return Task.CompletedTask;
        }
        #endregion Methods

        #region IDisposable

        public void Dispose()
        {
            // ビュー位置を記録
            if (ViewModel != null)
            {
                // Saved to the model so SetViewPosition can restore it when the page binds that
                // model again.
                ViewModel.ViewPosition = ViewPosition;
            }
        }

        #endregion IDisposable

        public Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            // Returns a task that finishes on a return-button click, with ct passed through to
            // ToFirstTask.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<Belsavio.DataModels.Equipment> AwaitEquipmentClick(System.Threading.CancellationToken ct)
        {
            // Cancelling ct cancels the shared source unless a click has already completed it. If
            // ct is already cancelled, Register runs the callback at once, so the returned task is
            // cancelled as soon as it is returned.
            ct.Register(() =>
            {
                _tcs.TrySetCanceled();
            });

            return _tcs.Task;
        }
    }
}
