/*
 * A rally attack dialog that shows the target, the promoter's squad and soldier capacity, the
 * gathering durations to pick from and the coin cost. It closes with true to go ahead or false to
 * cancel. StartInternal first runs OnStart, which subscribes to context replacement and to
 * property changes of FieldRallyAttackPromotionDialogModel and pushes each value into a matching
 * Set method. It then fills the localized labels, wires the two footer buttons and starts the icon
 * loads. The cost check controls both the warning visuals and whether the promotion button can be
 * pressed, and a zero soldier capacity turns a press into a warning instead of a result.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldRallyAttackPromotionDialogModel))]
    public class FieldRallyAttackPromotionDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        public FieldRallyAttackPromotionDialog()
        {
        }

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(FieldRallyAttackPromotionDialogModel); }
        }

        public FieldRallyAttackPromotionDialogModel ViewModel
        {
            get { return (FieldRallyAttackPromotionDialogModel)DataContext; }
        }

        #endregion

        /// <summary>
        /// The context-changed path and the initial path both return early without a model, because
        /// SetDestination dereferences its argument. The property-changed path has no such guard
        /// and relies on the per-call null checks.
        /// </summary>
        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null)
                        return;
                    SetDestination(ViewModel?.Destination);
                    SetPower(ViewModel?.Power);
                    SetTroopsCount(ViewModel != null ? ViewModel.TroopsCount : 0);
                    SetSoldierCapacity(ViewModel != null ? ViewModel.SoldierCapacity : 0);
                    SetRallyAttackCost(ViewModel != null ? ViewModel.RallyAttackCost : 0);
                    SetHasEnoughCost(ViewModel != null ? ViewModel.HasEnoughCost : false);
                    SetDurations(ViewModel?.Durations);
                });
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Destination":
                            SetDestination(ViewModel?.Destination);
                            break;
                        // PromoterInfo and User are matched here but change no widget in this
                        // view.
                        case "PromoterInfo":
                            break;
                        case "User":
                            break;
                        case "Power":
                            SetPower(ViewModel?.Power);
                            break;
                        case "TroopsCount":
                            SetTroopsCount(ViewModel != null ? ViewModel.TroopsCount : 0);
                            break;
                        case "SoldierCapacity":
                            SetSoldierCapacity(ViewModel != null ? ViewModel.SoldierCapacity : 0);
                            break;
                        case "RallyAttackCost":
                            SetRallyAttackCost(ViewModel != null ? ViewModel.RallyAttackCost : 0);
                            break;
                        case "HasEnoughCost":
                            SetHasEnoughCost(ViewModel != null ? ViewModel.HasEnoughCost : false);
                            break;
                        case "Durations":
                            SetDurations(ViewModel?.Durations);
                            break;
                    }
                });
            // Applies a model that is already set, because the subscriptions above react only to
            // later changes.
            if (this.ViewModel != null)
            {
                SetDestination(ViewModel?.Destination);
                SetPower(ViewModel?.Power);
                SetTroopsCount(ViewModel != null ? ViewModel.TroopsCount : 0);
                SetSoldierCapacity(ViewModel != null ? ViewModel.SoldierCapacity : 0);
                SetRallyAttackCost(ViewModel != null ? ViewModel.RallyAttackCost : 0);
                SetHasEnoughCost(ViewModel != null ? ViewModel.HasEnoughCost : false);
                SetDurations(ViewModel?.Durations);
            }
        }

        #region Visual

        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _warningText;

        [SerializeField]
        ContentControl _userThumbnailContentControl;

        [SerializeField]
        Text _userNameText;

        [SerializeField]
        Image _powerIconImage;

        [SerializeField]
        GameObject _userPowerGroup;

        [SerializeField]
        Text _userPowerLabelText;

        [SerializeField]
        Text _userPowerValueText;

        [SerializeField]
        Text _capacityHeaderText;

        [SerializeField]
        Image _troopsIconImage;

        [SerializeField]
        Text _troopsLabelText;

        [SerializeField]
        Text _troopsValueText;

        [SerializeField]
        Image _soldiersIconImage;

        [SerializeField]
        Text _soldiersLabelText;

        [SerializeField]
        Text _soldiersValueText;

        [SerializeField]
        Text _durationHeaderText;

        [SerializeField]
        Text _durationDescriptionText;

        [SerializeField]
        ListView _durationListView;

        [SerializeField]
        Text _costHeaderText;

        [SerializeField]
        Image _costIconImage;

        [SerializeField]
        Text _costLabelText;

        [SerializeField]
        Image _costLackImage;

        [SerializeField]
        Text _costValueText;

        /// <summary>
        /// The order in the serialized list matters: index 0 is the close button and index 1 the
        /// promotion button. With fewer than two entries, the getters below throw when the list is
        /// indexed.
        /// </summary>
        [SerializeField]
        List<CommonButton> _footerButton;

        CommonButton CloseButton
            => _footerButton[0];

        CommonButton PromotionButton
            => _footerButton[1];

        protected override void StartInternal()
        {
            // OnStart runs before the static labels are set; none of the texts below read the
            // model.
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_Common.RallyAttack;
            _warningText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.NotEnoughRequiredResource;
            _userPowerLabelText.text = ScriptLocalization.TermDefinition_Common.Power;
            _capacityHeaderText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.MaxCongregation;
            _troopsLabelText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.MaxSquadCount;
            _soldiersLabelText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.MaxSoliderCount;
            _durationHeaderText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.CongregateDuration;
            _durationDescriptionText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.SetTheTimeToCallForParticipatingMemberOfRallyAttack;
            _costHeaderText.text = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.RequiredResource;
            // The cost label is the Coin parameter code's formatted name, which matches the coin
            // icon loaded below.
            _costLabelText.text = ParameterCode.Coin.Format();
            PromotionButton.Label = ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.AttackPreparation;
            CloseButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            CloseButton.Sound = SoundEffectNames.Cancel;
            // These handlers go into Disposables, which is tied to the dialog rather than to the
            // data context, so they survive context swaps.
            Disposables.Add(
                CloseButton.Click
                    .Subscribe(() =>
                    {
                        this.Close(false);
                    }));
            Disposables.Add(
                PromotionButton.Click
                    .Subscribe(() =>
                    {
                        // Reads the model at click time. A capacity of 0 shows a warning and
                        // leaves the dialog open, while any other value closes with true. The
                        // warning task is not awaited, so the handler returns at once. The button
                        // can only be clicked when SetHasEnoughCost last received true.
                        if (ViewModel.SoldierCapacity == 0)
                            this.GetDialogGroup()
                            .ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldRallyAttackPromotionDialog.CannotRallyAttackBecauseRalliedSoldierCountIsZeroRallyingSoliderCountCanBeIncreasedByLevelingUpMilitaryOffice)
                            .FireAndForget();
                        else
                            this.Close(true);
                    }));
            // Icon loads start without being awaited. The troops and soldiers icons both use the
            // SoldierCapacity code.
            _powerIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Power);
            _troopsIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.SoldierCapacity);
            _soldiersIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.SoldierCapacity);
            _costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin);
        }

        /// <summary>
        /// A free crystal castle shows a system thumbnail and the castle's name from its present
        /// world, then returns. Every other destination, including a crystal castle in any other
        /// status, shows the user's thumbnail with the alliance button visible and the user's
        /// display name.
        /// </summary>
        void SetDestination(FieldDetail value)
        {
            if (value.Discriminator == FieldDetailType.CrystalCastle)
            {
                var fieldDetailCrystalCastle = (FieldDetailCrystalCastle)value;
                var crystalCastleActual = fieldDetailCrystalCastle.GetCrystalCastleActual();
                if (crystalCastleActual.StatusType == CrystalCastleStatus.Free)
                {
                    _userThumbnailContentControl.DataContext = new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.CrystalCastle);
                    _userNameText.text = fieldDetailCrystalCastle.PresentWorld.GetCrystalCastleName();
                    return;
                }
            }
            var user = value.User;
            _userThumbnailContentControl.DataContext = new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            _userNameText.text = user.GetDisplayName();
        }

        /// <summary>
        /// With no value the whole power group is hidden; the old text is left in place but is not
        /// visible. The model sets Power only for empire destinations.
        /// </summary>
        void SetPower(long? value)
        {
            if (value.HasValue)
                _userPowerValueText.text = value.Value.ToSeparateString();
            _userPowerGroup.SetActive(value.HasValue);
        }

        void SetTroopsCount(int value)
        {
            _troopsValueText.text = value.ToSeparateString();
        }

        void SetSoldierCapacity(int value)
        {
            _soldiersValueText.text = value.ToSeparateString();
        }

        /// <summary>
        /// The list view gets the collection itself, so the selected index the model chose from
        /// durationMasterId carries into the list.
        /// </summary>
        void SetDurations(SelectableCollection<RallyAttackPromotionDurationInfo> value)
        {
            _durationListView.DataContext = value;
        }

        void SetRallyAttackCost(long value)
        {
            _costValueText.text = value.ToSeparateString();
        }

        /// <summary>
        /// false shows the warning text and the lack marker, turns the cost red and disables the
        /// promotion button; true reverses all four.
        /// </summary>
        void SetHasEnoughCost(bool value)
        {
            _warningText.gameObject.SetActive(!value);
            _costValueText.color = value ? ColorConstants.Black : ColorConstants.Red;
            _costLackImage.gameObject.SetActive(!value);
            PromotionButton.Interactable = value;
        }

        #endregion
    }
}
