/*
 * Shows the alliance management menu, a dialog whose seven buttons each close it with a matching
 * AllianceManagementMenuResult so the caller can act on the choice. StartInternal labels and wires
 * the buttons. The data context then sets which buttons are visible: SetBindingThis hides mail for
 * a one-member alliance and wires the achievement and dissolve buttons, and SetAuthorityType shows
 * recruit and dissolve only when the player holds those authority flags. Achievement and dissolve
 * work inside the dialog instead of closing it at once. Dissolving asks for confirmation, awaits
 * the model's task and closes with Dissolution only if the task did not fault.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.Common.Achievement;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceManagementMenuDialogModel))]
    public class AllianceManagementMenuDialog : ResultDialogBase<AllianceManagementMenuResult>, IDialogUser
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private List<CommonButton> _menuButtons;
        [SerializeField]
        private CommonButton _closeButton;

        /// <summary>
        /// Casts DataContext directly, so a context of any other type throws InvalidCastException,
        /// while a null context gives null, which OnStart checks for.
        /// </summary>
        public AllianceManagementMenuDialogModel ViewModel
        {
            get
            {
                return (AllianceManagementMenuDialogModel)DataContext;
            }
        }

        /// <summary>
        /// Applies the model on every later DataContextChanged and also once now, because a context
        /// set before StartInternal runs would otherwise never be applied. Each application adds
        /// click subscriptions to DataContextDisposables, separate from the dialog-wide Disposables
        /// used in StartInternal.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;

                this.SetBindingThis(this.ViewModel);
                this.SetAuthorityType(this.ViewModel == null ? 0 : this.ViewModel.AuthorityType);
            });
            
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetAuthorityType(this.ViewModel == null ? 0 : this.ViewModel.AuthorityType);
            }
        }

        /// <summary>
        /// Named views over the positional list; the index order here must match the order of the
        /// buttons in the inspector.
        /// </summary>
        private CommonButton SendMailButton { get { return this._menuButtons[0]; } }
        private CommonButton ConfirmRankButton { get { return this._menuButtons[1]; } }
        private CommonButton ConfirmAllianceProfileButton { get { return this._menuButtons[2]; } }
        private CommonButton RecruitButton { get { return this._menuButtons[3]; } }
        private CommonButton DissolveButton { get { return this._menuButtons[4]; } }
        private CommonButton AchievementButton { get { return this._menuButtons[5]; } }
        private CommonButton MemorialTitleButton { get { return this._menuButtons[6]; } }

        /// <summary>
        /// OnStart runs before the labels are set. The SetActive(true) calls at the end force four
        /// buttons visible, but they leave mail, recruit and dissolve alone, so those stay under
        /// the control of the model bindings.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            
            this.OnStart();
            
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceMenu;
            
            this.SendMailButton.Label = I2.Loc.ScriptLocalization.TermDefinition.SendMailToAllMembers;
            // Each menu choice only closes the dialog with its own result value and does no work
            // itself; the caller decides what to open next.
            this.Disposables.Add(this.SendMailButton.Click.Subscribe(_=>
            {
                this.Close(AllianceManagementMenuResult.SendMail);
            }));
            
            this.ConfirmRankButton.Label = I2.Loc.ScriptLocalization.TermDefinition.CheckOfAuthorityAccourdingToRank;
            this.Disposables.Add(this._menuButtons[1].Click.Subscribe(_=>
            {
                this.Close(AllianceManagementMenuResult.ConfirmRank);
            }));
            
            this.ConfirmAllianceProfileButton.Label = I2.Loc.ScriptLocalization.TermDefinition.CheckAndEditOfPublicProfile;
            this.Disposables.Add(this.ConfirmAllianceProfileButton.Click.Subscribe(_=>
            {
                this.Close(AllianceManagementMenuResult.ConfirmAllianceProfile);
            }));

            this.RecruitButton.Label = I2.Loc.ScriptLocalization.TermDefinition.RecruitmentOfAllianceMembersSetting;
            this.Disposables.Add(this.RecruitButton.Click.Subscribe(_=>
            {
                this.Close(AllianceManagementMenuResult.OpenRecruitmentSetting);
            }));

            this.MemorialTitleButton.Label = I2.Loc.ScriptLocalization.TermDefinition.CheckOfMemorialTitle;
            this.Disposables.Add(this.MemorialTitleButton.Click.Subscribe(() =>
            {
                this.Close(AllianceManagementMenuResult.ConfirmMemorialTitle);
            }));

            // Achievement and dissolve get only labels here, because their click handlers need the
            // model and are wired in SetBindingThis.
            this.AchievementButton.Label = I2.Loc.ScriptLocalization.TermDefinition.CheckOfAchievement;
            
            this.DissolveButton.Label = I2.Loc.ScriptLocalization.TermDefinition.DissolveAlliance;
            
            this._closeButton.Sound = SoundEffectNames.Cancel;
            this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Close;
            // Result is preset to Close before any choice is made; the close button then calls
            // Close() with no value.
            this.Result = AllianceManagementMenuResult.Close;
            this.Disposables.Add(this._closeButton.Click.Subscribe(_=>
            {
                this.Close();
            }));

            // These four buttons are shown on every start, whatever the player's authority.
            this.ConfirmRankButton.gameObject.SetActive(true);
            this.ConfirmAllianceProfileButton.gameObject.SetActive(true);
            this.AchievementButton.gameObject.SetActive(true);
            this.MemorialTitleButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Reads the member count from the group model's own alliance detail and shows the
        /// mail-to-all button only above one member. For example, MemberCount 1 hides it and 2
        /// shows it.
        /// </summary>
        private void SetBindingThis(AllianceManagementMenuDialogModel value)
        {

            var allianceMemberCount = value.GroupModel.MyAllianceDetail.Item.Outline.MemberCount;
            this.SendMailButton.gameObject.SetActive(allianceMemberCount > 1);
            
            // The achievement dialog opens on top of this menu without closing it; the coroutine
            // is fired and not awaited, and it passes CancellationToken.None.
            this.DataContextDisposables.Add(this.AchievementButton.Click.Subscribe(() =>
            {
                var alliance = value.GroupModel.MyAllianceDetail.Item;
                TaskHelper.StartCoroutine(this.GetDialogGroup().ShowAllianceAchievementDialogIterator(alliance, value.GroupModel, System.Threading.CancellationToken.None)).FireAndForget();
            }));
            
            // Dissolving runs as a coroutine so that the confirmation prompt and the model's task
            // can be yielded on between frames.
            this.DataContextDisposables.Add(this.DissolveButton.Click.Subscribe(_ =>
            {
                TaskHelper.StartCoroutine(this.DissolveIterator(value)).FireAndForget(); 
            }));
        }
        
        /// <summary>
        /// Shows recruit only if the flags include Recruit and dissolve only if they include
        /// Dissolve; all other buttons are untouched.
        /// </summary>
        private void SetAuthorityType(AllianceAuthorityType value)
        {
            this.RecruitButton.gameObject.SetActive(AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.Recruit));
            this.DissolveButton.gameObject.SetActive(AllianceAuthorityTypeExtensions.HasFlag(value, AllianceAuthorityType.Dissolve));
        }

        /// <summary>
        /// Runs three steps: a yes/no warning, DissolveAsync on the model, then closing with
        /// Dissolution. While the task is still running, the data bag's loading overlay is shown
        /// until it ends, cancelled through the dialog's destroy token. A faulted task shows an
        /// OK-only warning and leaves the menu open.
        /// </summary>
        private IEnumerator DissolveIterator(AllianceManagementMenuDialogModel value)
        {
            var result = this.GetDialogGroup().ShowWarningMessageAsync(
                I2.Loc.ScriptLocalization.TermDefinition.FinalConfirmationDissolving,
                CommonDialogMode.YesNo);

            yield return result;

            // Anything other than yes, including closing the prompt, cancels without contacting
            // the model.
            if (result.Status != System.Threading.Tasks.TaskStatus.RanToCompletion || !result.Result)
            {
                yield break;
            }

            var dissolve = value.DissolveAsync();

            // A task that has already finished skips the loading overlay altogether.
            if (!dissolve.IsCompleted)
            {
                yield return this.GetDataBagValue<Belsavio.Pages.ILoading>().LoadingOn(new SystemAsync.AsyncAction(_ => dissolve), this.CancelOnDestroy);
            }

            // The warning reuses the DissolveAlliance term as its text; the dialog stays open
            // after it is dismissed.
            if (dissolve.IsFaulted)
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(
                    I2.Loc.ScriptLocalization.TermDefinition.DissolveAlliance,
                    CommonDialogMode.Ok);
                yield break;
            }

            this.Close(AllianceManagementMenuResult.Dissolution);
        }
    }

    /// <summary>
    /// AuthorityType is copied from the player when the model is built, so a later authority change
    /// is not seen here, and Detail keeps the Item present at that moment. HasSentRallyAttack and
    /// DissolveAsync go to the group model on each call.
    /// </summary>
    public class AllianceManagementMenuDialogModel
    {
        public AllianceManagementMenuDialogModel(AllianceGroupModel model)
        {
            this.GroupModel = model;
            this.AuthorityType = model.Player.Item.AllianceAuthorityType;
            this.Detail = model.MyAllianceDetail.Item;
        }

        public AllianceGroupModel GroupModel { get; private set; } 
        public AllianceAuthorityType AuthorityType { get; private set; }
        public DataModels.AllianceDetail Detail { get; private set; }
        public bool HasSentRallyAttack {  get { return GroupModel.HasSentRallyAttack; } } 
        internal System.Threading.Tasks.Task DissolveAsync()
        {
            return this.GroupModel.DissolveAsync();
        }
    }
}
