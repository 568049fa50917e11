/*
 * Shows a valiant's details from a ChargeCoinShopValiantDetailDialogModel: the name and
 * description, a locked warning, a thumbnail, the hero and core ability lists, a help button and
 * an unlock button. StartInternal sets the fixed localized labels and then calls OnStart, which
 * draws the model now and redraws it on data context or property changes. SetBindingThis wires the
 * buttons and the core ability list for each model. Both unlock paths open an unlock info dialog
 * and call the model's Refresh when that dialog reports ReloadUnlock.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using Belsavio.Pages.Valiant;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopValiantDetailDialogModel))]
    public partial class ChargeCoinShopValiantDetailDialog : ResultDialogBase<bool?>, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
    {
        [SerializeField] Text _titleText;
        [SerializeField] Text _warningText;
        [SerializeField] ContentControl _thumbnailContent;
        [SerializeField] Text _descriptionText;
        [SerializeField] CommonButton _unlockButton;
        [SerializeField] Text _heroAbilityHeaderText;
        [SerializeField] ListView _heroAbilityListView;
        [SerializeField] Text _coreAbilityHeaderText;
        [SerializeField] GameObject _coreAbilitySubHeaderGroup;
        /// <summary>
        /// Indexed 0 to 2 in StartInternal, so it needs at least three entries.
        /// </summary>
        [SerializeField] System.Collections.Generic.List<Text> _coreAbilitySubHeaderTexts;
        [SerializeField] ListView _coreAbilityListView;
        /// <summary>
        /// Shown in place of the core ability list when the list is empty; StartInternal sets it to
        /// the None term.
        /// </summary>
        [SerializeField] Text _coreAbilityListText;
        [SerializeField] GameObject _friendshipStoryGroup;
        [SerializeField] Text _friendshipStoryHeaderText;
        [SerializeField] CommonButton _friendshipStoryButton;
        [SerializeField] CommonButton _closeButton;

        Type IDataContextType.DataContextType => typeof(ChargeCoinShopValiantDetailDialogModel);

        public ChargeCoinShopValiantDetailDialogModel ViewModel => (ChargeCoinShopValiantDetailDialogModel) DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
                                         {
                                             // A null data context is skipped, leaving the values
                                             // last drawn.
                                             if (ViewModel == null) return;

                                             SetBindingThis(ViewModel);
                                             SetThumbnailContentModel(ViewModel?.ThumbnailContentModel);
                                             SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
                                             SetCoreAbilityContentModels(ViewModel?.CoreAbilityContentModels);
                                             SetHelpTitle(ViewModel?.HelpTitle);
                                             SetIsShowWarning(ViewModel?.IsShowWarning ?? false);
                                             SetAbilityContentModels(ViewModel?.AbilityContentModels);
                                             SetValiantName(ViewModel?.ValiantName);
                                             SetValiantDescription(ViewModel?.ValiantDescription);
                                             SetHasHelp(ViewModel?.HasHelp ?? false);
                                         });

            SourcePropertyChangedEvent.Subscribe(value =>
                                                 {
                                                     // Each case matches one model property name and
                                                     // redraws only that part; any name not listed is
                                                     // ignored.
                                                     switch (value.EventArgs.PropertyName)
                                                     {
                                                         case nameof(ViewModel.ThumbnailContentModel):
                                                             SetThumbnailContentModel(ViewModel?.ThumbnailContentModel);
                                                             break;
                                                         case nameof(ViewModel.IsUnlocked):
                                                             SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
                                                             break;
                                                         case nameof(ViewModel.CoreAbilityContentModels):
                                                             SetCoreAbilityContentModels(ViewModel?.CoreAbilityContentModels);
                                                             break;
                                                         // HelpId needs no redraw, because the help button
                                                         // reads value.HelpId when it is clicked.
                                                         case nameof(ViewModel.HelpId):
                                                             break;
                                                         case nameof(ViewModel.HelpTitle):
                                                             SetHelpTitle(ViewModel?.HelpTitle);
                                                             break;
                                                         case nameof(ViewModel.IsShowWarning):
                                                             SetIsShowWarning(ViewModel?.IsShowWarning ?? false);
                                                             break;
                                                         case nameof(ViewModel.AbilityContentModels):
                                                             SetAbilityContentModels(ViewModel?.AbilityContentModels);
                                                             break;
                                                         case nameof(ViewModel.ValiantName):
                                                             SetValiantName(ViewModel?.ValiantName);
                                                             break;
                                                         case nameof(ViewModel.ValiantDescription):
                                                             SetValiantDescription(ViewModel?.ValiantDescription);
                                                             break;
                                                         case nameof(ViewModel.HasHelp):
                                                             SetHasHelp(ViewModel?.HasHelp ?? false);
                                                             break;
                                                     }
                                                 });

            // Draws a model that is already set when OnStart runs, without waiting for
            // DataContextChanged.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetThumbnailContentModel(ViewModel?.ThumbnailContentModel);
                SetIsUnlocked(ViewModel?.IsUnlocked ?? false);
                SetCoreAbilityContentModels(ViewModel?.CoreAbilityContentModels);
                SetHelpTitle(ViewModel?.HelpTitle);
                SetIsShowWarning(ViewModel?.IsShowWarning ?? false);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
                SetValiantName(ViewModel?.ValiantName);
                SetValiantDescription(ViewModel?.ValiantDescription);
                SetHasHelp(ViewModel?.HasHelp ?? false);
            }
        }

        protected override void StartInternal()
        {
            // The base runs first, then the fixed labels are set, then OnStart, so the labels are
            // in place before the model is drawn.
            base.StartInternal();

            _unlockButton.Label = ScriptLocalization.TermDefinition_ValiantSelectionView.ValiantUnlock;
            _heroAbilityHeaderText.text = ScriptLocalization.TermDefinition_ValiantConfirmationView.HeroAbility;
            _coreAbilityHeaderText.text = ScriptLocalization.TermDefinition_ValiantStatusView.CoreAbility;
            _coreAbilitySubHeaderTexts[0].text = ScriptLocalization.TermDefinition_Common.Contents;
            _coreAbilitySubHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _coreAbilitySubHeaderTexts[2].text = ScriptLocalization.TermDefinition_Common.Release;
            // Fixed fallback text; SetCoreAbilityContentModels decides whether it shows.
            _coreAbilityListText.text = ScriptLocalization.TermDefinition_Common.None;
            _friendshipStoryHeaderText.text = ScriptLocalization.TermDefinition_ChargeCoinShopValiantDialog.StoryReadReward;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            OnStart();
        }

        void SetBindingThis(ChargeCoinShopValiantDetailDialogModel value)
        {
            // All four subscriptions go into DataContextDisposables in one call. They capture this
            // model, so each handler acts on the model bound when it was made.
            DataContextDisposables.Add(
                _unlockButton.Click.Subscribe(_ =>
                                              {
                                                  // The task is not awaited, so the click handler does
                                                  // not wait for the unlock dialog to close.
                                                  ShowUnlockValiantAsync(value).FireAndForget();
                                              }),
                _coreAbilityListView.SubscribeResult<ValiantCoreAbility>(x =>
                                                                         {
                                                                             // Each ValiantCoreAbility result from the list opens
                                                                             // the unlock info built for that ability.
                                                                             ShowUnlockCoreAbilityAsync(value, x).FireAndForget();
                                                                         }),
                _friendshipStoryButton.Click.Subscribe(_ =>
                                                       {
                                                           // The help dialog gets the model's HelpId as it
                                                           // stands at click time.
                                                           this.GetHelpDialogManager().ShowAsync(value.HelpId).FireAndForget();
                                                       }),
                _closeButton.Click.Subscribe(_ => { Close(); }));
        }

        Task ShowUnlockValiantAsync(ChargeCoinShopValiantDetailDialogModel value)
        {
            // Both unlock paths share ShowUnlockDialogIterator and differ only in the unlock model
            // they pass. CancelOnUnsubscribed is passed on as the token for the dialog call.
            return ShowUnlockDialogIterator(value, value.GetValiantUnlockInfoDialogModel(), CancelOnUnsubscribed).StartCoroutine();
        }

        Task ShowUnlockCoreAbilityAsync(ChargeCoinShopValiantDetailDialogModel value, ValiantCoreAbility item)
        {
            return ShowUnlockDialogIterator(value, value.GetValiantCoreAbilityUnlockInfoDialogModel(item), CancelOnUnsubscribed).StartCoroutine();
        }

        /// <summary>
        /// Shows how to unlock the hero or ability; an unlock made from there (ReloadUnlock) refreshes
        /// this dialog.
        /// </summary>
        System.Collections.IEnumerator ShowUnlockDialogIterator(ChargeCoinShopValiantDetailDialogModel value, ValiantUnlockInfoDialogModel unlockModel, System.Threading.CancellationToken ct)
        {
            // The unlock info dialog opens in this dialog's group with the token, and the
            // coroutine waits for its task.
            var t = this.GetDialogGroup().ShowResultDialogAsync<ValiantUnlockInfoDialogModel.DialogResult>(unlockModel, ct);
            yield return t;
            // IsCompletedSuccessfully is checked first, so a cancelled or failed dialog never
            // reaches Result, which would throw, and no refresh happens. Any result other than
            // ReloadUnlock also leaves the model as it is.
            if (t.IsCompletedSuccessfully && t.Result == ValiantUnlockInfoDialogModel.DialogResult.ReloadUnlock)
            {
                value.Refresh();
            }
        }

        void SetValiantName(string value)
        {
            _titleText.text = value;
            // The warning text is rebuilt with each name whether or not it is shown. Only
            // SetIsShowWarning decides its visibility, so the name and the flag can arrive in
            // either order.
            _warningText.text = string.Format(ScriptLocalization.TermDefinition.PurchaseItemDeniedBecauseOfValiantLockedFormat, value);
        }

        void SetValiantDescription(string value)
        {
            _descriptionText.text = value;
        }

        void SetIsShowWarning(bool value)
        {
            _warningText.gameObject.SetActive(value);
        }

        void SetAbilityContentModels(ChargeCoinShopHeroAbilityContentModel[] value)
        {
            _heroAbilityListView.DataContext = value;
        }

        void SetHelpTitle(string value)
        {
            _friendshipStoryButton.Label = value;
        }

        /// <summary>
        /// Takes any object; the content control receives it as its data context.
        /// </summary>
        void SetThumbnailContentModel(object value)
        {
            _thumbnailContent.DataContext = value;
        }

        void SetIsUnlocked(bool value)
        {
            // The unlock button is visible only while IsUnlocked is false.
            _unlockButton.IsVisible = !value;
        }

        void SetHasHelp(bool value)
        {
            // Shows or hides the help group by HasHelp; the button's label is set separately from
            // HelpTitle.
            _friendshipStoryGroup.SetActive(value);
        }

        void SetCoreAbilityContentModels(ValiantStatusCoreAbilityConditionContentModel[] value)
        {
            _coreAbilityListView.DataContext = value;
            // value must not be null, because Any is called on it directly. Example: an empty
            // array hides the sub-headers and shows the None text, while one or more entries show
            // the sub-headers and hide that text.
            if (value.Any())
            {
                _coreAbilitySubHeaderGroup.SetActive(true);
                _coreAbilityListText.gameObject.SetActive(false);
            }
            else
            {
                _coreAbilitySubHeaderGroup.SetActive(false);
                _coreAbilityListText.gameObject.SetActive(true);
            }
        }
    }
}
