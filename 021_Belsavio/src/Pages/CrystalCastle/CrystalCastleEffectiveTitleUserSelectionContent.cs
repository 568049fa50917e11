/*
 * Shows one user row: name, power, thumbnail, alliance rank icon, assignment icon and a
 * confirmation button. Values come from a CrystalCastleEffectiveTitleUserSelectionContentModel,
 * either through data-context replacement or through property-change notifications, and both paths
 * lead to one setter per value. Nullable rank and assignment ids show or hide their icons, and
 * IsAssigned hides the confirmation button. Pressing that button re-raises the view's own click
 * stream with this view as the value, so subscribers get the view and can read its ViewModel.
 */
using System;
using GeneratedCommon;
using I2.Loc;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CrystalCastle
{
    [DataContextType(typeof(CrystalCastleEffectiveTitleUserSelectionContentModel))]
    public class CrystalCastleEffectiveTitleUserSelectionContent : CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, IAssetConsumer
    {
        System.Type WelneLio.IDataContextType.DataContextType => typeof(CrystalCastleEffectiveTitleUserSelectionContentModel);

        public new CrystalCastleEffectiveTitleUserSelectionContentModel ViewModel => (CrystalCastleEffectiveTitleUserSelectionContentModel)base.DataContext;

        /// ------------------------------------------------------------
        private void OnStart()
        {
            // On a new data context every value is pushed in one pass; a null context returns
            // early and leaves the previous row content showing.
            DataContextChanged.Subscribe(dc => { if(ViewModel == null) return; SetUserName(ViewModel == null ? null : ViewModel.UserName); SetPower(ViewModel == null ? null : ViewModel.Power); SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail); SetAllianceMembershipRank(ViewModel == null ? default(int?) : ViewModel.AllianceMembershipRank); SetAssignmentImageId(ViewModel == null ? default(int?) : ViewModel.AssignmentImageId); SetIsAssigned(ViewModel == null ? false : ViewModel.IsAssigned); });
            // Names must match the model's property names exactly; a change to User alone redraws
            // nothing.
            SourcePropertyChangedEvent.Subscribe(value => { switch(value.EventArgs.PropertyName) { 
                case "UserName": SetUserName(ViewModel == null ? null : ViewModel.UserName); break; 
                case "Power": SetPower(ViewModel == null ? null : ViewModel.Power); break; 
                case "UserThumbnail": SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail); break; 
                case "AllianceMembershipRank": SetAllianceMembershipRank(ViewModel == null ? default(int?) : ViewModel.AllianceMembershipRank); break; 
                case "AssignmentImageId": SetAssignmentImageId(ViewModel == null ? default(int?) : ViewModel.AssignmentImageId); break; 
                case "IsAssigned": SetIsAssigned(ViewModel == null ? false : ViewModel.IsAssigned); break;
                case "User": break; 
            } });
            // Initial push for a view model set before start, made whether or not the events above
            // ever fire for it.
            if(ViewModel != null) 
            {
                SetUserName(ViewModel == null ? null : ViewModel.UserName);  SetPower(ViewModel == null ? null : ViewModel.Power);  SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);  SetAllianceMembershipRank(ViewModel == null ? default(int?) : ViewModel.AllianceMembershipRank);  SetAssignmentImageId(ViewModel == null ? default(int?) : ViewModel.AssignmentImageId);  SetIsAssigned(ViewModel == null ? false : ViewModel.IsAssigned); 
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            // Only the power label and the button text are fixed here; the power value itself
            // arrives from the model as a ready-made string.
            _powerLabelText.text               = ScriptLocalization.TermDefinition.Power;
            _confirmationButton.Label          = ScriptLocalization.TermDefinition.AssignConfirmation;
            // The button click is forwarded through _Click with this view as the value, not the
            // button.
            _confirmationButton.Click.Subscribe(_ => { _Click.OnNext(this); });
        }

        private void SetUserThumbnail(UserThumbnailContentModel value)
        {
            // The thumbnail is handled by a child control, which is given the thumbnail model as
            // its data context.
            _userThumbnailContentControl.DataContext = value;
        }

        private void SetUserName(string value)
        {
            _userNameText.text               = value;
        }

        private void SetPower(string value)
        {
            _powerValueText.text               = value;
        }

        private void SetAllianceMembershipRank(int? value)
        {
            // A null rank hides the image. A value such as 3 shows the image and starts loading
            // the icon for rank 3; the load is not awaited and gets no cancellation argument.
            _allianceMembershipRankImage.gameObject.SetActive(value != null);
            if(value != null) _allianceMembershipRankImage.SetAllianceRankIconAsync(this.GetAssetManager(), value.Value);
        }

        private void SetAssignmentImageId(int? value)
        {
            // Same pattern as the rank icon: null hides the image, and a value shows it and loads
            // the matching assignment icon.
            _allianceAssignmentImage.gameObject.SetActive(value != null);
            if(value != null) _allianceAssignmentImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), value.Value);
        }

        private void SetIsAssigned(bool value)
        {
            // The confirmation button is shown only while IsAssigned is false, so an assigned user
            // has no confirm button on this row.
            _confirmationButton.gameObject.SetActive(!value);
        }
        [SerializeField] private ContentControl _userThumbnailContentControl;
        [SerializeField] private Image _allianceMembershipRankImage;
        [SerializeField] private Image _allianceAssignmentImage;
        [SerializeField] private Text _userNameText;
        [SerializeField] private Text _powerLabelText;
        [SerializeField] private Text _powerValueText;
        [SerializeField] private CommonButton _confirmationButton;
    }
}
