/*
 * Shows a user and their valiant: the user's thumbnail, name, memorial title and alliance icons,
 * the valiant's model, name and level, and an equipment list. StartInternal calls OnStart, which
 * routes data-context replacements, view-model property changes and any view model already present
 * to SetUser, SetValiant and SetEquipmentContents. InitializeIterator waits for the view model's
 * LoadAsync. AwaitReturn completes on the first return click. The equipment grid's horizontal
 * spacing is recomputed whenever this page's rect changes size, so two cells span the width.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Profile;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Common.Drama;
using Belsavio.Views;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using TaskStateMachine;
using GeneratedCommon.Rts;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Pages;
using Belsavio.Views.User;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantOthersPageModel))]
    public class ValiantOthersPage : PageViewBase<MainScene>
        , IComposite
        , ICommonSuppressibleDialogUser
        , IDataContextType
        , IAssetConsumer
        , IAudioConsumer
        , IConsumableDialogUser
        , IDialogUser
        , IGoldConsumptionDialogUser
    {
        #region inspector

        /// <summary>
        /// Gets a fresh UserThumbnailContentModel as its DataContext on each SetUser call; the
        /// profile menu mode it is given shows the alliance button.
        /// </summary>
        [SerializeField] private
        ContentControl _userThumbnailContent;

        // 称号
        [SerializeField] private
        Image _memorialTitleImage;

        [SerializeField] private
        Text _memorialTitleText;

        [SerializeField] private
        Image _allianceRankImage;

        [SerializeField] private
        Image _allianceAssignmentImage;

        [SerializeField] private
        Text _userNameText;

        /// <summary>
        /// SetUser fills exactly one of this and _userNameText and blanks the other, depending on
        /// whether the user is an NPC.
        /// </summary>
        [SerializeField] private
        Text _npcUserNameText;

        /// <summary>
        /// Hosts the valiant model that SetValiant loads asynchronously.
        /// </summary>
        [SerializeField] private
        GameObject _heroContainer;

        [SerializeField] private
        Text _heroLabelText;

        [SerializeField] private
        Text _heroNameText;

        [SerializeField] private
        Text _levelLabelText;

        [SerializeField] private
        Text _levelText;

        /// <summary>
        /// Its DataContext is the equipment array, and OnRectTransformDimensionsChange adjusts the
        /// spacing of its GridLayoutGroup.
        /// </summary>
        [SerializeField] private
        ListView _equipmentListView;

        //装備一体一体の情報ビューのそれぞれのラベル
        [SerializeField] private
        Text _powerLabelText;

        [SerializeField] private
        Text _powerText;

        [SerializeField] private
        CommonButton _returnButton;
        #endregion

        /// <summary>
        /// Set when the model load started by SetValiant succeeds; once it is non-null, SetValiant
        /// only updates the texts and starts no further load.
        /// </summary>
        private GameObject _valiantPrefab;

        #region property

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantOthersPageModel); }
        }

        public ValiantOthersPageModel ViewModel
        {
            get { return (ValiantOthersPageModel)DataContext; }
        }

        #endregion

        #region function

        private void OnStart()
        {
            // ビューモデルが変わったとき
            DataContextChanged.Subscribe(dc =>
            {

                // A null view model is skipped because SetUser and SetValiant dereference their
                // argument with no null check.
                if (ViewModel == null) return;

                SetUser(ViewModel == null ? null : ViewModel.User);
                SetValiant(ViewModel == null ? null : ViewModel.Valiant);
                SetEquipmentContents(ViewModel == null ? null : ViewModel.EquipmentContents);
            });



            // このビューモデルのプロパティがかわったとき
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the User, Valiant and EquipmentContents properties are handled; any other
                // property change is ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.User):
                        SetUser(ViewModel == null ? null : ViewModel.User);
                        break;
                    case nameof(ViewModel.Valiant):
                        SetValiant(ViewModel == null ? null : ViewModel.Valiant);
                        break;
                    case nameof(ViewModel.EquipmentContents):
                        SetEquipmentContents(ViewModel == null ? null : ViewModel.EquipmentContents);
                        break;
                }
            });

            // ビューモデルに値が入っていたら
            if (ViewModel != null)
            {
                // Applies a view model that is already present when OnStart runs, so the page
                // shows its values without waiting for a change event.
                SetUser(ViewModel == null ? null : ViewModel.User);
                SetValiant(ViewModel == null ? null : ViewModel.Valiant);
                SetEquipmentContents(ViewModel == null ? null : ViewModel.EquipmentContents);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // Subscriptions are made after the base start, and the fixed labels below come from
            // localization terms.
            OnStart();

            _heroLabelText.text = ScriptLocalization.TermDefinition_Common.Hero;
            _levelLabelText.text = ScriptLocalization.TermDefinition_Common.Level;
            _powerLabelText.text = ScriptLocalization.TermDefinition_Common.HeroPower;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // ViewModel must already be set here; the page waits for its data before continuing.
            yield return ViewModel.LoadAsync();
        }

        /// <summary>
        /// value must be non-null. For an NPC, only the NPC name text is filled and no title or
        /// alliance icons are set. Any other user is cast to User, so a non-NPC IUser of another
        /// type throws InvalidCastException. Each icon is set only when its data exists, and
        /// nothing here clears an icon when the data is absent.
        /// </summary>
        private void SetUser(IUser value)
        {
            ((AsyncFrameworkElement)_userThumbnailContent).DataContext = new UserThumbnailContentModel(value, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);

            if (value.IsNpc)
            {
                _userNameText.text = string.Empty;
                _npcUserNameText.text = value.Name;
            }
            else
            {
                _userNameText.text = value.GetDisplayName();
                _npcUserNameText.text = string.Empty;
                if (value.IsNpc)
                    return;

                var user = (User)value;

                if (user.MemorialTitle != null)
                {
                    // The title icon load is tied to CancelOnUnsubscribed; the rank and assignment
                    // icon loads below take no token.
                    _memorialTitleImage
                        .SetMemorialTitleIconAsync(this.GetAssetManager(), user.MemorialTitle, CancelOnUnsubscribed);

                    _memorialTitleText.text = user.MemorialTitle.Name;
                }

                if (value.AllianceMembership != null)
                {
                    _allianceRankImage
                        .SetAllianceRankIconAsync(this.GetAssetManager(), value.AllianceMembership.Rank);
                }

                // Nullable id; the assignment icon is loaded only when it has a value.
                var assignmentId = user.AllianceAssignmentImageId;
                if (assignmentId != null)
                {
                    _allianceAssignmentImage
                        .SetAllianceAssignmentIconAsync(this.GetAssetManager(), assignmentId.Value);
                }

            }
        }

        /// <summary>
        /// value must be non-null. The model is keyed by value.ImageId, but only the first
        /// successful load is kept.
        /// </summary>
        private void SetValiant(IValiant value)
        {
            if (_valiantPrefab == null)
            {
                _heroContainer.gameObject
                    .SetDramaActorPrefabAsync(this.GetAssetManager(), value.ImageId)
                    .OnSuccess(obj => _valiantPrefab = obj)
                    .FireAndForget();
            }


            _heroNameText.text = value.Name;
            // The power text is always blanked, so only the name and level are shown.
            _levelText.text = value.Level.ToString();
            //Valiantの総合戦力Uiを隠す場合はここを変更する。
            _powerText.text = string.Empty;
        }

        private void SetEquipmentContents(ValiantEquipmentContentModel[] value)
        {
            // Passed through as given, including null.
            _equipmentListView.DataContext = value;
        }

        /// <summary>
        /// Sets the cancel sound on the button, then returns a task for its first click, which ct
        /// can cancel.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        private void OnRectTransformDimensionsChange()
        {
            // Runs whenever this page's RectTransform changes size, and recomputes the equipment
            // grid spacing from the new width.
            RectTransform parentRect = GetComponent<RectTransform>(); // 親のRectTransformを取得
            Rect parentSize = parentRect.rect; // 親のRectから大きさを取得

            GridLayoutGroup gridGroup = _equipmentListView.GetComponent<GridLayoutGroup>();
            // padding.horizontal is left plus right padding, not the left side alone.
            var paddingLeft = gridGroup.padding.horizontal; // GridLayoutGroupのパディングの横幅

            var cellSize = gridGroup.cellSize; // GridLayoutGroupのCellのサイズ
            var spacing = gridGroup.spacing; // GridLayoutGroupのスペース
            // Example: width 600, horizontal padding 40 and cell width 200 give spacing 600 - 40 -
            // 400 = 160, so two cells and one gap fill the row. A width smaller than padding plus
            // two cells gives negative spacing.
            spacing.x = parentSize.width - paddingLeft - cellSize.x * 2; // 横幅がGridの2つ分に調整

            gridGroup.spacing = spacing; // 設定

        }


        #endregion
    }
}
