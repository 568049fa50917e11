/*
 * Shows the consumable inventory page, bound to ConsumableInventoryViewModel. Four tab toggles and
 * SelectedGroupType stay in step with each other, and the chosen group is copied back to the view
 * model. The Items setter fills the virtualized list, shows a message when the list is empty, and
 * keeps the scroll position when the content is taller than the viewport. SetData applies the
 * group, then the items, then wires a ConsumableUseHelper to the list's use results. Teleporter
 * uses complete task sources that navigation awaits through AwaitGoToField and AwaitTransmigrate,
 * and AwaitReturn waits for the back button.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Consumable
{
    [DataContextType(typeof(ConsumableInventoryViewModel))]
    public class ConsumableInventoryView : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private ScrollRectManager _scrollManager;
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;
        /// <summary>
        /// Read by position: the accessors below need at least four entries, in the order Combat,
        /// Resource, Shortening, Other.
        /// </summary>
        [SerializeField] private System.Collections.Generic.List<CommonToggle> _tabToggles;
        [SerializeField] private CommonButton _returnButton;

        /// <summary>
        /// Null means no group is chosen; the setter's default case then leaves every toggle as it
        /// is.
        /// </summary>
        private ConsumableGroupType? _selectedGroupType;

        public ConsumableInventoryView()
        {
            // Both sources are created once per view and are never reset, so once a teleporter use
            // completes one of them, every later await on it returns at once.
            _awaitUseTeleportTcs = new TaskCompletionSource<Null>();
            _awaitUseTransmigrateTeleportTcs = new TaskCompletionSource<Null>();
        }

        Type IDataContextType.DataContextType => typeof(ConsumableInventoryViewModel);

        CommonToggle CombatTab => _tabToggles[0];
        CommonToggle ResourceTab => _tabToggles[1];
        CommonToggle ShorteningTab => _tabToggles[2];
        CommonToggle OtherTab => _tabToggles[3];

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.Consumable;
            CombatTab.Label = ScriptLocalization.TermDefinition_Common.Combat;
            ResourceTab.Label = ScriptLocalization.TermDefinition_Common.Resource;
            ShorteningTab.Label = ScriptLocalization.TermDefinition_Common.Shortening;
            OtherTab.Label = ScriptLocalization.TermDefinition.Other;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // Only a toggle turning on assigns a group; a toggle turning off is ignored here.
            CombatTab.IsOnChanged
                .Subscribe(isOn =>
                {
                    if (isOn)
                        SelectedGroupType = ConsumableGroupType.Combat;
                });

            ResourceTab.IsOnChanged
                .Subscribe(isOn =>
                {
                    if (isOn)
                        SelectedGroupType = ConsumableGroupType.Resource;
                });

            ShorteningTab.IsOnChanged
                .Subscribe(isOn =>
                {
                    if (isOn)
                        SelectedGroupType = ConsumableGroupType.Shortening;
                });

            OtherTab.IsOnChanged
                .Subscribe(isOn =>
                {
                    if (isOn)
                        SelectedGroupType = ConsumableGroupType.Other;
                });
        }

        [BindingProperty("SelectedGroupType")]
        public ConsumableGroupType? SelectedGroupType
        {
            get { return _selectedGroupType; }
            set
            {
                // Stops the loop: setting a tab's IsOn below raises IsOnChanged, which assigns
                // this same value again and returns here.
                if (_selectedGroupType == value)
                    return;
                _selectedGroupType = value;
                switch (value)
                {
                    case ConsumableGroupType.Combat:
                        // Checking IsOn first avoids raising the toggle event when the tab is
                        // already on.
                        if (!CombatTab.IsOn)
                            CombatTab.IsOn = true;
                        break;

                    case ConsumableGroupType.Resource:
                        if (!ResourceTab.IsOn)
                            ResourceTab.IsOn = true;
                        break;

                    case ConsumableGroupType.Shortening:
                        if (!ShorteningTab.IsOn)
                            ShorteningTab.IsOn = true;
                        break;

                    case ConsumableGroupType.Other:
                        if (!OtherTab.IsOn)
                            OtherTab.IsOn = true;
                        break;

                    default:
                        break;
                }
                
                // 料一覧の表示位置を戻す
                _scrollManager.SetVerticalNormalizedPosition(null);

                // Raises the change event; the OnPropertyChanged override below copies the new
                // group into the view model.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Write-only: the list and the empty-list text are the only state it updates.
        /// </summary>
        [BindingProperty("Items")]
        public ConsumableContentModelBase[] Items
        {
            set
            {
                // Compares the viewport height with the content height, e.g. viewport 600 and
                // content 900 make isTooLarge true so the position is saved, while content 400
                // leaves it null.
                var height = _scrollManager.scrollRect.GetComponent<RectTransform>().sizeDelta.y;
                var contentHeight = _scrollManager.scrollRect.content.sizeDelta.y;
                var isTooLarge = height < contentHeight;
                float? lastVerticalNormalizedPosition = null;

                // 表示領域に収まらない場合に最下部の位置を記録しておく
                // DataContextが空の場合、VerticalNormalizedPositionの値がデフォルトに戻されてしまうのでスキップ
                if (isTooLarge)
                {
                    lastVerticalNormalizedPosition = _contentListView.DataContext != null
                        ? (float?) _scrollManager.VerticalNormalizedPosition
                        : null;
                }

                // 料未取得時の文言
                _contentListText.text = (value ?? Enumerable.Empty<ConsumableContentModelBase>()).Any()
                    ? string.Empty
                    : ScriptLocalization.TermDefinition.NoPossessedConsumable;

                // The position saved before the new data arrives is applied afterwards, or null
                // when nothing was saved.
                _contentListView.DataContext = value;
                _scrollManager.SetVerticalNormalizedPosition(lastVerticalNormalizedPosition);
            }
        }

        /// <summary>
        /// The helper reads ConsumableUseArgs results reported by the list items. The subscription
        /// and the helper are both added to DataContextDisposables.
        /// </summary>
        void OnDataInitialized(ConsumableInventoryViewModel data)
        {
            var useArgsStream = _contentListView.ViewResultAsObservable<ConsumableUseArgs>();
            var consumableUseHelper = new ConsumableUseHelper(
                useArgsStream, data.UseModel, null, false, this, this.GetNavigationToken(), null, false, null, false);

            DataContextDisposables.Add(consumableUseHelper.Used.Subscribe(master =>
            {
                // Checked first, so a code matching both tests completes only the transmigrate
                // source.
                if (master.Code.IsTransmigrateTeleporter())
                {
                    _awaitUseTransmigrateTeleportTcs.TrySetResult(null);
                }
                else if (master.Code.IsTeleporter())
                {
                    _awaitUseTeleportTcs.TrySetResult(null);
                }
            }));

            DataContextDisposables.Add(consumableUseHelper);
        }

        #region IConsumableUserView

        readonly TaskCompletionSource<Null> _awaitUseTeleportTcs;
        readonly TaskCompletionSource<Null> _awaitUseTransmigrateTeleportTcs;

        /// <summary>
        /// Every caller gets the same shared task, so all of them wait for the first ordinary
        /// teleporter use; the token is registered with the source through the Register overload
        /// imported here.
        /// </summary>
        public Task AwaitGoToField(CancellationToken ct)
        {
            ct.Register(_awaitUseTeleportTcs);
            return _awaitUseTeleportTcs.Task;
        }

        public Task AwaitTransmigrate(CancellationToken ct)
        {
            ct.Register(_awaitUseTransmigrateTeleportTcs);
            return _awaitUseTransmigrateTeleportTcs.Task;
        }

        /// <summary>
        /// Sets the cancel sound before waiting; the task completes on the first click after this
        /// call.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        #endregion

        public ConsumableInventoryViewModel ViewModel => (ConsumableInventoryViewModel) ((AsyncFrameworkElement) this).DataContext;

        /// <summary>
        /// A null source is ignored and a source of another type throws; the base class receives
        /// the data before the typed overload runs.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;
            var m = source as ConsumableInventoryViewModel;
            if (m == null)
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Consumable.ConsumableInventoryViewModel");
            base.SetData(source);
            SetData(m);
        }

        /// <summary>
        /// The group is set first, so its scroll reset happens before the Items setter records and
        /// restores the position; the helper is wired last.
        /// </summary>
        void SetData(ConsumableInventoryViewModel data)
        {
            SelectedGroupType = data.SelectedGroupType;
            Items = data.Items;
            OnDataInitialized(data);
        }

        /// <summary>
        /// SelectedGroupType is the only property copied from the view back to the view model.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var v = DataContext  as ConsumableInventoryViewModel;
            if (v == null)
                return;
            if (e.PropertyName == "SelectedGroupType")
                v.SelectedGroupType = SelectedGroupType;
        }

        /// <summary>
        /// Copies changes from the view model into the view for the two bound properties; other
        /// property names are ignored.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var v = DataContext as ConsumableInventoryViewModel;
            if (v == null)
                return;
            if (e.PropertyName == "SelectedGroupType")
                SelectedGroupType = v.SelectedGroupType;
            if (e.PropertyName == "Items")
                Items = v.Items;
        }
    }
}
