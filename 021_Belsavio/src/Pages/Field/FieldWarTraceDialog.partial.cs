/*
 * Read-only dialog that shows the result of a field war in two panels: the victor panel headed
 * Attack and the loser panel headed Defense. Each panel has a thumbnail, a name line and a result
 * percentage. OnInitialized sets the fixed texts and the close action. When the dialog starts,
 * OnStart fills both panels from the current model and subscribes to DataContextChanged so that a
 * later model refills them. SetUser builds each name line, and FormatResult turns a stored integer
 * into a one-decimal percentage text.
 */
using System;
using System.Threading;
using I2.Loc;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [WelneLio.DataContextType(typeof(FieldWarTraceDialogModel))]
    public class FieldWarTraceDialog : TaskNavigation.Navigatables.Dialogs.DialogBase, WelneLio.IDataContextType
    {
        [SerializeField]
        private Text _titleText = default(Text);

        [SerializeField]
        private UserContents _victorContents = default(UserContents);

        [SerializeField]
        private UserContents _loserContents = default(UserContents);

        [SerializeField]
        private CommonButton _closeButton = default(CommonButton);

        public FieldWarTraceDialog()
        {
        }

        Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(FieldWarTraceDialogModel);
            }
        }

        public FieldWarTraceDialogModel ViewModel
        {
            get
            {
                return (FieldWarTraceDialogModel)this.DataContext;
            }
        }

        /// <summary>
        /// Both paths are needed: the model may already be set when the dialog starts, or it may
        /// arrive later through DataContextChanged. The subscription ignores changes that leave
        /// ViewModel null.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                this.SetBindingThis(ViewModel);
                this.SetVictorWarResultPercentage(ViewModel == null ? 0 : ViewModel.VictorWarResultPercentage);
                this.SetLoserWarResultPercentage(ViewModel == null ? 0 : ViewModel.LoserWarResultPercentage);
            });
            if (ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                this.SetVictorWarResultPercentage(ViewModel == null ? 0 : ViewModel.VictorWarResultPercentage);
                this.SetLoserWarResultPercentage(ViewModel == null ? 0 : ViewModel.LoserWarResultPercentage);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            this._titleText.text = ScriptLocalization.TermDefinition_TermExtensions.WarResult;
            this._victorContents.HeaderText.text = ScriptLocalization.TermDefinition_Common.Attack;
            this._loserContents.HeaderText.text = ScriptLocalization.TermDefinition_ReportBattleDetailContent.Defense;
            this._closeButton.Text.text = ScriptLocalization.TermDefinition_Common.Close;
            this._closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Click.Subscribe((ViewEventPattern _) => { this.Close(); });
        }

        private void SetBindingThis(FieldWarTraceDialogModel value)
        {
            // Registered in DataContextDisposables each time a model is applied, in addition to
            // the binding made in OnInitialized.
            this.DataContextDisposables.Add(this._closeButton.Click.Subscribe(delegate(ViewEventPattern _)
            {
                this.Close();
            }));
            this.SetUser(value.Victor, this._victorContents, value.IsColosseum);
            this.SetUser(value.Loser, this._loserContents, value.IsColosseum);
        }

        /// <summary>
        /// The thumbnail control always receives the model. The name text depends on IsUser, and
        /// showWorldId adds the home world name in colosseum wars.
        /// </summary>
        private void SetUser(IUserThumbnailContentModel value, UserContents contents, bool showWorldId)
        {
            contents.UserThumbnailContentControl.DataContext = value;
            if (value.IsUser)
            {
                var user = value.User;
                // The prefix is the home world name (only when showWorldId is set) followed by the
                // alliance tag, if any; it can be empty.
                var prefix = showWorldId ? TermExtensions.GetHomeWorldName(user.HomeWorldId) : string.Empty;
                if (user.AllianceSummary != null)
                {
                    prefix += user.AllianceSummary.GetDisplayAllianceTag();
                }
                // A non-empty prefix goes on its own line above the name; with no world name and
                // no alliance, only the name is shown.
                contents.UserNameText.text = string.Format("{0}{1}", string.IsNullOrEmpty(prefix) ? string.Empty : prefix + "\n", user.Name);
            }
            else
            {
                // When the model is not a user, the localized not-found text replaces the name.
                contents.UserNameText.text = ScriptLocalization.TermDefinition_Common.UserNotFoundInThisWorld;
            }
        }

        private void SetVictorWarResultPercentage(int value)
        {
            this._victorContents.ResultText.text = FormatResult(value);
        }

        private void SetLoserWarResultPercentage(int value)
        {
            this._loserContents.ResultText.text = FormatResult(value);
        }

        /// <summary>
        /// The integer is divided by 100 and rounded to one decimal, away from zero, so 4567 is
        /// shown as the war result term followed by "45.7%".
        /// </summary>
        private string FormatResult(int value)
        {
            var format = ScriptLocalization.TermDefinition_TermExtensions.WarResult + " {0}%";
            var result = Math.Round((double)value / 100, 1, MidpointRounding.AwayFromZero);
            return String.Format(format, result);
        }

        /// <summary>
        /// Serializable so that each panel's text and content references can be assigned per field
        /// in the inspector.
        /// </summary>
        [Serializable]
        private struct UserContents
        {
            public Text HeaderText;
            public ContentControl UserThumbnailContentControl;
            public Text UserNameText;
            public Text ResultText;
        }
    }
}
