/*
 * Shows a drifting field boss's first attacker and an alliance ranking list, bound to
 * FieldDriftingFieldBossTraceDialogModel. On start it subscribes to data-context swaps and to the
 * model's property change events, and also applies the current model at once, so the thumbnail,
 * name and list reflect whichever values exist or arrive later. Static labels and the close button
 * are filled from localization a single time.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.Views.User;
using Belsavio.Views.Ranking;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldDriftingFieldBossTraceDialogModel))]
    public class FieldDriftingFieldBossTraceDialog : DialogBase, IDataContextType
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        Text _firstAttackerHeaderText;
        [SerializeField]
        Text _firstAttackerDescriptionText;
        [SerializeField]
        ContentControl _firstAttackerThumbnailContentControl;
        [SerializeField]
        Text _firstAttackerNameText;
        [SerializeField]
        Text _rainkingHeaderText;
        [SerializeField]
        ListView _contentListView;
        [SerializeField]
        CommonButton _closeButton;

        /// <summary>
        /// Reports the same model type as the DataContextType attribute on the class.
        /// </summary>
        System.Type IDataContextType.DataContextType => typeof(FieldDriftingFieldBossTraceDialogModel);

        /// <summary>
        /// A DataContext of any other type makes this cast throw; a null DataContext yields null.
        /// </summary>
        public FieldDriftingFieldBossTraceDialogModel ViewModel => (FieldDriftingFieldBossTraceDialogModel)DataContext;

        /// <summary>
        /// Three routes feed the same two setters: a replaced data context, a changed model
        /// property, and the model already present at start.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared data context leaves the widgets showing their last values.
                if (ViewModel == null) return;
                SetFirstAttacker(ViewModel?.FirstAttacker);
                SetRankingContentModels(ViewModel?.RankingContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // The cases match the literal names the model passes with its cached
                    // PropertyChangedEventArgs, so renaming a model property must keep both in
                    // step.
                    case nameof(FieldDriftingFieldBossTraceDialogModel.FirstAttacker): SetFirstAttacker(ViewModel?.FirstAttacker); break;
                    case nameof(FieldDriftingFieldBossTraceDialogModel.RankingContentModels): SetRankingContentModels(ViewModel?.RankingContentModels); break;
                }
            });

            if (ViewModel != null)
            {
                SetFirstAttacker(ViewModel?.FirstAttacker);
                SetRankingContentModels(ViewModel?.RankingContentModels);
            }
        }

        /// <summary>
        /// The base start runs before the subscriptions and localized labels are set up.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldDriftingFieldBossTraceDialog.Title;
            _firstAttackerHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldDriftingFieldBossTraceDialog.FirstAttackerHeaderText;
            _firstAttackerDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldDriftingFieldBossTraceDialog.FirstAttackerDescriptionText;
            _rainkingHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldDriftingFieldBossTraceDialog.RainkingHeaderText;

            _closeButton.Text.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // Clicking the close button closes the dialog through the base class.
            _closeButton.Click.Subscribe(_ => Close());
        }

        void SetFirstAttacker(Belsavio.DataModels.UserOutline value)
        {
            // A new thumbnail model is built on each call, with true and the VisibleAllianceButton
            // menu mode, replacing the previous one.
            _firstAttackerThumbnailContentControl.DataContext = new UserThumbnailContentModel(value, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            _firstAttackerNameText.text = value.GetDisplayName();
        }

        void SetRankingContentModels(RankingContentModel[] value)
        {
            // The array is handed over as-is; it stays null until the model's InitializeAsync
            // stores the fetched rankings.
            _contentListView.DataContext = value;
        }
    }
}
