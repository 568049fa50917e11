/*
 * Shows one alliance board entry in a dialog: subject, body, last-updated date, the posting user
 * and a list of position entries, all read from the view model. StartInternal first runs OnStart,
 * which fills every section from any model already present and subscribes so each later
 * data-context change refills them. It then sets the localized title, body header and close-button
 * label and sound, and wires the button to Close. The user section builds a thumbnail model,
 * starts icon loads without awaiting them, and shows the assignment image only when an image id
 * exists.
 */
using System;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio;
using UniRx.Triggers;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// アライアンス掲示板アイテム詳細 ダイアログ
    /// </summary>
    [DataContextType(typeof(AllianceBoardItemDetailDialogModel))]
    public class AllianceBoardItemDetailDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer
    {
        #region field



        #endregion


        #region serializeField

        [SerializeField]
        Text _titleText = default;
        [SerializeField]
        Text _dateText = default;
        [SerializeField]
        Text _subjectText = default;
        [SerializeField]
        ContentControl _thumbnailContent = default;
        [SerializeField]
        Image _allianceRankImage = default;
        [SerializeField]
        Image _allianceAssignmentImage = default;
        [SerializeField]
        Text _userNameText = default;
        [SerializeField]
        Text _bodyHeaderText = default;
        [SerializeField]
        Text _bodyText = default;
        [SerializeField]
        ListView _positionListView = default;
        [SerializeField]
        CommonButton _closeButton = default;

        #endregion


        #region property

        /// <summary>
        /// Reports the same model type as the DataContextType attribute on the class.
        /// </summary>
        System.Type IDataContextType.DataContextType { get { return typeof(AllianceBoardItemDetailDialogModel); } }

        public new AllianceBoardItemDetailDialogModel ViewModel
        {
            // A plain cast: a null DataContext gives null here, while a DataContext of another
            // type throws instead.
            get { return (AllianceBoardItemDetailDialogModel)DataContext; }
        }

        #endregion


        #region method

        private void OnStart()
        {
            // DataContext更新時
            this.DataContextChanged.Subscribe((dc) =>
            {
                // When the context becomes null, the dialog keeps showing the previous entry's
                // contents.
                if (ViewModel == null) return;

                this.SetSubject(ViewModel?.Subject);
                this.SetBody(ViewModel?.Body);
                this.SetLastUpdatedDate(ViewModel != null ? ViewModel.LastUpdatedDate : default(DateTimeOffset));
                this.SetUser(ViewModel?.User);
                this.SetPositions(ViewModel?.Positions);
            });
            // Fills the dialog directly for a model assigned before start; this does not depend on
            // whether the subscription above fires for the current value.
            if (ViewModel != null)
            {
                this.SetSubject(ViewModel?.Subject);
                this.SetBody(ViewModel?.Body);
                this.SetLastUpdatedDate(ViewModel != null ? ViewModel.LastUpdatedDate : default(DateTimeOffset));
                this.SetUser(ViewModel?.User);
                this.SetPositions(ViewModel?.Positions);
            }
        }

        protected override void StartInternal()
        {
            // Runs before the static labels are set, so the data bindings are in place before the
            // close button is wired.
            this.OnStart();
            
            _titleText.text = global::I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardItemDetailDialog.MessageDetail;
            _bodyHeaderText.text = global::I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardItemDetailDialog.Message;
            _closeButton.Label = global::I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            // The subscription is stored in Disposables with the dialog's other subscriptions.
            this.Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                this.Close();
            }));
        }

        /// <summary>
        /// タイトルの更新
        /// </summary>
        void SetSubject(string value)
        {
            _subjectText.text = value;
        }

        /// <summary>
        /// メッセージの更新
        /// </summary>
        void SetBody(string value)
        {
            _bodyText.text = value;
        }

        /// <summary>
        /// 最終更新の更新
        /// </summary>
        void SetLastUpdatedDate(DateTimeOffset value)
        {
            _dateText.text = value.FormatShortened();
        }

        /// <summary>
        /// ユーザーの更新
        /// </summary>
        void SetUser(UserOutline value)
        {
            // A new thumbnail model replaces the old one on every call.
            _thumbnailContent.DataContext = new Views.User.UserThumbnailContentModel(
                value, true, Common.Profile.ProfileDialogModel.MenuMode.None);

            _userNameText.text = value.Name;

            // ランク画像
            if (value.AllianceMembership != null)
            {
                // The load is not awaited, so the icon appears whenever the asset arrives.
                _allianceRankImage.SetAllianceRankIconAsync(
                    this.GetAssetManager(),
                    value.AllianceMembership.Rank).FireAndForget();
            }

            // 常設ポジション画像
            var staticPositionImageId = value.AssignmentImageId;
            // For example, a null AssignmentImageId hides the image and skips loading, while an id
            // of 3 shows it and loads icon 3.
            _allianceAssignmentImage.gameObject.SetActive(staticPositionImageId.HasValue);
            if (staticPositionImageId.HasValue)
            {
                _allianceAssignmentImage.SetAllianceAssignmentIconAsync(
                    this.GetAssetManager(),
                    staticPositionImageId.Value).FireAndForget();
            }
        }

        /// <summary>
        /// 委嘱ポジションの更新
        /// </summary>
        void SetPositions(AllianceBoardItemDetailPositionContentModel[] value)
        {
            // The list view takes the whole array as its data context and builds its rows from it.
            _positionListView.DataContext = value;
        }

        #endregion


    }
}
