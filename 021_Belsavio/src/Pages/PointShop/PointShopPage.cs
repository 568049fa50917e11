/*
 * Unity view for the point shop, reading everything from a PointShopPageModel data context;
 * serialized fields wire the item grid, the banner list, two medal counters, four category tabs
 * and a back button. On start it binds to the current model and to any later one, and keeps the
 * medal labels and banners in step through property change events. InitializeIterator loads the
 * shop data after the base page. Tab toggles change the model's category filter, a clicked item
 * opens a confirmation dialog and buys the chosen quantity, and AwaitReturn completes on the back
 * button.
 */
namespace Belsavio.Pages.PointShop
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using I2.Loc;
    using WelneLio;
    using WelneLio.ComponentModel.Inventories;
    using WelneLio.UI.Controls;
    using Belsavio.Controls;
    using Belsavio.DataModels;
    using Belsavio.Dialog;
    using Belsavio.Pages.Announcement;
    using Belsavio.ResourceModel;
    using TaskNavigation.Behaviours;
    using TaskStateMachine;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(PointShopPageModel))]
    public partial class PointShopPage :
        PageViewBase<MainScene>,
        IComposite,
        ICommonSuppressibleDialogUser,
        IDataContextType,
        IAssetConsumer,
        IAudioConsumer,
        IConsumableDialogUser,
        IDialogUser,
        IGoldConsumptionDialogUser
    {
        [SerializeField] private ScrollRectManager _scrollManager;
        
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _itemContentListView;
        [SerializeField] private AnnouncementBannerListView _bannerContentListView;

        [SerializeField] private ParameterProperty _commonMedal;
        [SerializeField] private ParameterProperty _rareMedal;

        /// <summary>
        /// Order matters: index 0 is the limited tab, then consumable, material and other, so the
        /// list must hold at least four toggles.
        /// </summary>
        [SerializeField] private List<CommonToggle> _tabToggles;
        [SerializeField] private CommonButton _returnButton;
        
        private CommonToggle LimitedTab => _tabToggles[0];
        private CommonToggle ConsumableTab => _tabToggles[1];
        private CommonToggle MaterialTab => _tabToggles[2];
        private CommonToggle OtherTab => _tabToggles[3];

        /// <summary>
        /// Groups the icon, label and value text of one medal counter, so SetCommonMedalQuantity
        /// and SetRareMedalQuantity can fill them the same way.
        /// </summary>
        [System.Serializable]
        private struct ParameterProperty
        {
            [SerializeField] private Image _iconImage;
            [SerializeField] private Text _labelText;
            [SerializeField] private Text _valueText;
            
            public Image IconImage { get => _iconImage; set => _iconImage = value; }
            public Text LabelText { get => _labelText; set => _labelText = value; }
            public Text ValueText { get => _valueText; set => _valueText = value; }
        }

        /// <summary>
        /// Category last chosen by a tab, kept here to name it in the empty list message.
        /// </summary>
        private PointShopCategoryType _categoryType;
        /// <summary>
        /// Holds the current banner rotation. Assigning a new Disposable disposes the previous one,
        /// and SetBindingThis creates a new one for each data context.
        /// </summary>
        private SerialDisposable _rotationBannerDisposable;

        public PointShopPage()
        {
        }
        
        System.Type IDataContextType.DataContextType => typeof(PointShopPageModel);

        public PointShopPageModel ViewModel { get => (PointShopPageModel)DataContext; }
        
        /// <summary>
        /// Binding happens in two places: the DataContextChanged handler covers later models, and
        /// the direct check at the end covers a model already present when the page starts.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                
                SetCommonMedalQuantity(ViewModel?.CommonMedalQuantity);
                SetRareMedalQuantity(ViewModel?.RareMedalQuantity);
                
                SetBannerContentModels(ViewModel?.BannerContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(PointShopPageModel.CommonMedalQuantity):
                            SetCommonMedalQuantity(ViewModel?.CommonMedalQuantity);
                            break;
                        case nameof(PointShopPageModel.RareMedalQuantity):
                            SetRareMedalQuantity(ViewModel?.RareMedalQuantity);
                            break;
                        case nameof(PointShopPageModel.BannerContentModels):
                            SetBannerContentModels(ViewModel?.BannerContentModels);
                            break;
                        case nameof(PointShopPageModel.Items):
                            break;
                        case nameof(PointShopPageModel.ItemChanged):
                            break;
                        case nameof(PointShopPageModel.EquipmentRepository):
                            break;
                        case nameof(PointShopPageModel.CurrentRepository):
                            break;
                        case nameof(PointShopPageModel.CurrentCategory):
                            break;
                    }
                });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                
                SetCommonMedalQuantity(ViewModel?.CommonMedalQuantity);
                SetRareMedalQuantity(ViewModel?.RareMedalQuantity);
            
                SetBannerContentModels(ViewModel?.BannerContentModels);
            }
        }
        
        protected override void StartInternal()
        {
            OnStart();
            
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            // Matches the model's initial Limited category, so the toggle, _categoryType and the
            // filter agree.
            LimitedTab.IsOn = true;
            _categoryType = PointShopCategoryType.Limited;
            _bannerContentListView.SetLayout();
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The base page is initialized first. Then the model loads the shop and sets the
            // banners, which reach the view through the BannerContentModels change handler.
            yield return base.InitializeIterator(ct);
            yield return ViewModel.InitializeAsync(ct);
        }

        /// <summary>
        /// Called for each model that becomes the data context. The subscriptions go into
        /// DataContextDisposables, and the grid is pointed at the model's filtered Items.
        /// </summary>
        private void SetBindingThis(PointShopPageModel value)
        {
            InitializeTab(LimitedTab, value, PointShopCategoryType.Limited);
            InitializeTab(ConsumableTab, value, PointShopCategoryType.Consumable);
            InitializeTab(MaterialTab, value, PointShopCategoryType.Material);
            InitializeTab(OtherTab, value, PointShopCategoryType.Other);
            
            // Each click starts a separate confirmation coroutine bound to NavigationToken and
            // does not wait for it.
            DataContextDisposables.Add(_itemContentListView.ItemClicked.Subscribe(m =>
                TaskHelper.StartCoroutine(ShowConfirmationIterator(value, m), NavigationToken, null).FireAndForget()));
            // After any change to the filtered list, the text is cleared when items remain. When
            // the list is empty it names the current category, for example after switching to a
            // tab with no items.
            DataContextDisposables.Add(value.ItemChanged.Subscribe(_ =>
                _contentListText.text = value.Items.Count > 0 ? string.Empty : string.Format(ScriptLocalization.TermDefinition_PointShopPage.ItemNotFoundFormat, 
                    _categoryType.Format())));
            
            // A new SerialDisposable for each model, registered with that model's subscriptions;
            // SetBannerContentModels does nothing until it exists.
            _rotationBannerDisposable = new SerialDisposable();
            DataContextDisposables.Add(_rotationBannerDisposable);
            _itemContentListView.DataContext = value.Items;
        }
        
        /// <summary>
        /// Opens the exchange confirmation of the clicked item; the quantity chosen there is bought,
        /// unless the item expired while the dialog was open.
        /// </summary>
        private IEnumerator ShowConfirmationIterator(PointShopPageModel value, ItemEventPattern m)
        {
            // Items that are not a PointShopItemContentModel end the coroutine without a dialog.
            var item = m.EventArgs.Item as PointShopItemContentModel;
            if (item == null) yield break;

            var dialogModel = new PointShopConfirmationDialogModel(value.CurrentRepository, value.EquipmentRepository, item.Content);
            var dialogTask = this.GetDialogGroup().ShowResultDialogAsync<int?>(dialogModel, NavigationToken);
            yield return dialogTask;
            // A cancelled or faulted dialog, or a null result, means nothing is bought; otherwise
            // the result is the quantity passed to the purchase.
            if (!dialogTask.IsCompletedSuccessfully || dialogTask.Result == null) yield break;

            // The wording of the warning depends on the reward kind, as chosen in
            // GetExpiredErrorMessage.
            if (dialogModel.Expired)
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(GetExpiredErrorMessage(dialogModel.Reward.Discriminator));
                yield break;
            }

            yield return value.BuyPointShopItemsAsync(item.Content, dialogTask.Result.Value);
        }

        private void InitializeTab(CommonToggle toggle, PointShopPageModel model, PointShopCategoryType type)
        {
            toggle.Label = type.Format();
            // Only a toggle turning on switches the category. Turning off is filtered out, so
            // leaving a tab does not cause a second change.
            DataContextDisposables.Add(toggle.IsOnChanged.Where(x => x).Subscribe(_ => ChangeTab(model, type)));
        }
        
        private void ChangeTab(PointShopPageModel model, PointShopCategoryType category)
        {
            _categoryType = category;
            model.CurrentCategory = category;
            _scrollManager.SetVerticalNormalizedPosition();
        }

        /// <summary>
        /// The icon loads asynchronously and is not awaited, while the label and the separated
        /// number are set at once.
        /// </summary>
        private void SetCommonMedalQuantity(ParameterIndexedValue value)
        {
            _commonMedal.IconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value.Code).FireAndForget();
            _commonMedal.LabelText.text = value.Code.Format();
            _commonMedal.ValueText.text = value.Value.ToSeparateString();
        }

        private void SetRareMedalQuantity(ParameterIndexedValue value)
        {
            _rareMedal.IconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value.Code).FireAndForget();
            _rareMedal.LabelText.text = value.Code.Format();
            _rareMedal.ValueText.text = value.Value.ToSeparateString();
        }

        /// <summary>
        /// Every reward kind except CreateLimitedPart uses the exchange wording; CreateLimitedPart
        /// uses the release wording.
        /// </summary>
        private static string GetExpiredErrorMessage(RewardPlanType type)
        {
            string status = type != RewardPlanType.CreateLimitedPart
                ? ScriptLocalization.TermDefinition_Common.Exchange
                : ScriptLocalization.TermDefinition_Common.Release;
            return string.Format(ScriptLocalization.TermDefinition_PointShopPage.ExpiredErrorMessageFormat, status);
        }

        public Task AwaitReturn(CancellationToken ct) => _returnButton.Click.ToFirstTask(ct);

        /// <summary>
        /// Banners are dropped until SetBindingThis has created the SerialDisposable. After that,
        /// each new array replaces and disposes the previous rotation.
        /// </summary>
        private void SetBannerContentModels(AnnouncementBannerContentModel[] value)
        {
            if (_rotationBannerDisposable != null)
            {
                _rotationBannerDisposable.Disposable = _bannerContentListView.SetBannerContentModels(value, NavigationToken);
            }
        }
    }
}
