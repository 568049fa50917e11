/*
 * Shows the colosseum teleport confirmation dialog: fixed localized labels, plus a requirements
 * block whose stronghold-grade and world values are formatted from the bound model. StartInternal
 * runs the base start, then OnStart, which rebinds on every DataContextChanged and binds at once
 * if a model is already set, and then writes the fixed label texts. Binding writes the two
 * requirement values and subscribes the join, view and close buttons, each closing the dialog with
 * its own Result, with the subscriptions held in DataContextDisposables.
 */
using System;
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Belsavio.DataModels;

namespace Belsavio
{
    /// <summary>
    /// Both this attribute and the explicit DataContextType property report
    /// ColosseumTeleportConfirmationDialogModel, so changing the model type means changing both.
    /// </summary>
    [DataContextType(typeof(ColosseumTeleportConfirmationDialogModel))]
    public class ColosseumTeleportConfirmationDialog : ResultDialogBase<ColosseumTeleportConfirmationDialogModel.Result>, IDataContextType
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _requirementHeaderText;

        [SerializeField]
        Text _requirementDescriptionText;

        [SerializeField]
        Text _requirementLevelLabelText;

        [SerializeField]
        Text _requirementLevelValueText;

        [SerializeField]
        Text _requirementWorldLabelText;

        [SerializeField]
        Text _requirementWorldValueText;

        [SerializeField]
        Text _requirementCautionText;

        [SerializeField]
        Text _aboutViewingHeaderText;

        [SerializeField]
        Text _aboutViewingDescriptionText;

        [SerializeField]
        CommonButton _joinButton;

        [SerializeField]
        CommonButton _viewButton;

        [SerializeField]
        CommonButton _closeButton;

        #region Accessor

        Type IDataContextType.DataContextType
        {
            get { return typeof(ColosseumTeleportConfirmationDialogModel); }
        }

        /// <summary>
        /// This is a direct cast: a null DataContext gives null, which the binding code checks for,
        /// while a DataContext of another type throws InvalidCastException.
        /// </summary>
        public ColosseumTeleportConfirmationDialogModel ViewModel
        {
            get
            {
                return (ColosseumTeleportConfirmationDialogModel)this.DataContext;
            }
        }

        #endregion

        /// <summary>
        /// Covers both orders of setup: a model assigned before start is bound by the final check,
        /// and any model assigned later is bound through DataContextChanged.
        /// </summary>
        void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    this.SetBindingThis(this.ViewModel);
                });

            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                    }
                });

            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // These labels do not depend on the model, so they are set once per start; only the
            // level and world value texts come from the bound model.
            _titleText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.SelectTeleporting;
            _requirementHeaderText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.TeleportLimitation;
            _requirementDescriptionText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.TeleportLimitationHere;
            _requirementLevelLabelText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.StrongholdGrade;
            // The world label reuses the World term from the OthersView term group instead of one
            // from this dialog's group.
            _requirementWorldLabelText.text = ScriptLocalization.TermDefinition_OthersView.World;
            _requirementCautionText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.TeleportLimitationConditions;
            _aboutViewingHeaderText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.ForWatching;
            _aboutViewingDescriptionText.text = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.InformationForWatching;
            _joinButton.Label = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.Teleport;
            _viewButton.Label = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.Watching;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
        }

        void SetBindingThis(ColosseumTeleportConfirmationDialogModel value)
        {
            // Both value texts are recomputed on each bind, so a newly assigned model replaces
            // what an earlier one wrote.
            _requirementLevelValueText.text = RequirementLevelFormat(value);
            _requirementWorldValueText.text = RequirementWorldFormat(value);

            // Close is called with a distinct Result per button: close gives Cancel, join gives
            // Join and view gives View.
            this.DataContextDisposables.Add(
                _closeButton.Click
                    .Subscribe(_ => this.Close(ColosseumTeleportConfirmationDialogModel.Result.Cancel)),
                _joinButton.Click
                    .Subscribe(_ => this.Close(ColosseumTeleportConfirmationDialogModel.Result.Join)),
                _viewButton.Click
                    .Subscribe(_ => this.Close(ColosseumTeleportConfirmationDialogModel.Result.View)));
        }

        /// <summary>
        /// Picks one of four texts by which bounds are set. Both set gives the range format with
        /// min then max, only min gives the minimum format, only max gives the maximum format, and
        /// neither gives NothingLimitation. For example, min 10 with no max formats 10 into the
        /// minimum-format term.
        /// </summary>
        static string RequirementLevelFormat(ColosseumTeleportConfirmationDialogModel value)
        {
            var min = value.MinimumStrongholdGradeForTeleport;
            var max = value.MaximumStrongholdGradeForTeleport;

            if (min != null)
            {
                if (max != null)
                {
                    return string.Format(ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.LimitationStrongholdGradeRangeFormat, min.Value, max.Value);
                }
                else
                {
                    return string.Format(ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.LimitationStrongholdGradeMinimumFormat, min.Value);
                }
            }
            else
            {
                if (max != null)
                {
                    return string.Format(ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.LimitationStrongholdGradeMaximumFormat, max.Value);
                }
                else
                {
                    return ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.NothingLimitation;
                }
            }
        }

        /// <summary>
        /// A null filter means no world limitation. Whitelists and blacklists list their world ids
        /// joined by commas with no spaces, each padded to at least two digits, so ids 3 and 12
        /// give 03,12 while 123 stays 123.
        /// </summary>
        static string RequirementWorldFormat(ColosseumTeleportConfirmationDialogModel value)
        {
            var condition = value.WorldFilterCondition;

            if (condition == null)
            {
                return ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.NothingLimitation;
            }

            switch (condition.Discriminator)
            {
                case WorldFilterConditionType.WhiteList:
                    {
                        // The cast relies on Discriminator matching the runtime type; a mismatch
                        // throws InvalidCastException.
                        var c = (WorldFilterConditionWhiteList)condition;
                        return string.Format(
                            ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.LimitationWorldWhiteListFormat,
                            string.Join(",",c.WorldIds.Select(x => x.ToString("00")).ToArray()));
                    }
                case WorldFilterConditionType.BlackList:
                    {
                        var c = (WorldFilterConditionBlackList)condition;
                        return string.Format(
                            ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.LimitationWorldBlackListFormat,
                            string.Join(",",c.WorldIds.Select(x => x.ToString("00")).ToArray()));
                    }
                default:
                    // Any discriminator other than WhiteList or BlackList throws, naming the
                    // discriminator in the message.
                    throw new NotImplementedException("Unknown type : " + condition.Discriminator);
            }
        }
    }
}
