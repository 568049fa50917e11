/*
 * Shows another player's profile from a ProfileDialogModel and returns a string result that tells
 * the opener where to go next. StartInternal fills the static localized labels and wires the
 * buttons that only close the dialog with a fixed result string, then calls OnStart. OnStart
 * pushes every model property into its matching Set method in three cases: once for a model
 * present at start, again whenever the data context changes, and per property on change
 * notifications. SetBindingThis wires the buttons that need the model and sets their visibility.
 * The coroutine methods at the end open child dialogs or run the recruit flow.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using Belsavio.Views.User;
using TaskNavigation.Navigatables.Dialogs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Profile {
    /// <summary>
    /// The string result comes from Close calls: "Valiant", "Alliance", "MemorialTitle" or "Report"
    /// from the buttons, or Close() with no argument from the close button.
    /// </summary>
    [DataContextType(typeof(ProfileDialogModel))]
    public class ProfileDialog : ResultDialogBase<string>, IComposite, IDataContextType, IAssetConsumer, IDialogUser {
        #region フィールド、プロパティ
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private GameObject _vipRankGroup;
        [SerializeField]
        private Image _vipRankImage;
        [SerializeField]
        private CommonButton _effectiveTitleButton;
        [SerializeField]
        private Image _effectiveTitleImage;
        [SerializeField]
        private ContentControl _userImageContent;
        [SerializeField]
        private Image _memorialTitleImage;
        [SerializeField]
        private Text _memorialTitleText;
        [SerializeField]
        private Text _userNameText;
        [SerializeField]
        private Image _allianceRankIconImage;
        [SerializeField]
        private Image _allianceAssignmentIconImage;
        [SerializeField]
        private CommonButton _menuButton;

        [SerializeField]
        private ContentControl _heroContent;
        [SerializeField]
        private Text _heroHeaderText;
        [SerializeField]
        private Text _heroLevelText;
        [SerializeField]
        private Text _heroNameText;
        [SerializeField]
        private CommonButton _heroButton;

        [SerializeField]
        private Image _allianceSymbolImage;
        [SerializeField]
        private Text _allianceHeaderText;
        [SerializeField]
        private Text _allianceLevelText;
        [SerializeField]
        private Text _allianceNameText;
        [SerializeField]
        private CommonButton _allianceButton;

        /// <summary>
        /// Needs at least eight entries, because StartInternal writes indices 0 to 7. The order
        /// must follow the value texts below: power, power rank, boss kills, boss kills rank, then
        /// the four troop knock-out counts.
        /// </summary>
        [SerializeField]
        private List<Text> _summaryLabelTexts;
        [SerializeField]
        private Text _powerText;
        [SerializeField]
        private Text _powerRankText;
        [SerializeField]
        private Text _bossKillsText;
        [SerializeField]
        private Text _bossKillsRankText;
        [SerializeField]
        private Text _killsByAttackText;
        [SerializeField]
        private Text _killsByDefenseText;
        [SerializeField]
        private Text _killsByAttackAtLightModeText;
        [SerializeField]
        private Text _killsByDefenseAtLightModeText;

        [SerializeField]
        private Text _commentText;

        /// <summary>
        /// Needs at least four buttons, in the order read by AchievementButton,
        /// MemorialTitleButton, InducementButton and MailButton (indices 0 to 3).
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        [SerializeField]
        private CommonButton _closeButton;

        /// <summary>
        /// Returns the same type as the DataContextType attribute on the class, so both ways of
        /// asking for the expected model agree.
        /// </summary>
        Type IDataContextType.DataContextType {
            get { return typeof(ProfileDialogModel); }
        }

        /// <summary>
        /// Is null when there is no data context or when it is not a ProfileDialogModel. It is read
        /// again on every access and never cached, so each Set call sees the current context.
        /// </summary>
        public ProfileDialogModel ViewModel {
            get { return ((AsyncFrameworkElement)this).DataContext as ProfileDialogModel; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Runs once from the end of StartInternal, so the labels and the context-free button
        /// wiring already exist before any model data is applied.
        /// </summary>
        private void OnStart() {
            // On each new data context this rebinds the model-dependent buttons and refreshes
            // every displayed field. A null model returns early, which leaves the previous values
            // on screen.
            DataContextChanged
                .Subscribe(dc => {
                    if (ViewModel == null) {
                        return;
                    }
                    // Each call adds four more click subscriptions to DataContextDisposables.
                    // Every one of them captures the model passed here, not whatever ViewModel
                    // holds later.
                    this.SetBindingThis(this.ViewModel);
                    // SetUser reads members of its argument without a null check, so a bound model
                    // must carry a non-null User.
                    this.SetUser(this.ViewModel == null ? null : this.ViewModel.User);
                    this.SetHero(this.ViewModel == null ? null : ViewModel.Hero);
                    this.SetHeroThumbnail(this.ViewModel == null ? null : ViewModel.HeroThumbnail);
                    this.SetAlliance(this.ViewModel == null ? null : ViewModel.Alliance);
                    this.SetPower(this.ViewModel == null ? null : ViewModel.Power);
                    this.SetPowerRanking(this.ViewModel == null ? null : ViewModel.PowerRanking);
                    this.SetFieldBossKillsPoint(this.ViewModel == null ? null : ViewModel.FieldBossKillsPoint);
                    this.SetFieldBossKillsRanking(this.ViewModel == null ? null : ViewModel.FieldBossKillsRanking);
                    this.SetSoldierKillsPointByAttack(this.ViewModel == null ? null : ViewModel.SoldierKillsPointByAttack);
                    this.SetSoldierKillsPointByDefense(this.ViewModel == null ? null : ViewModel.SoldierKillsPointByDefense);
                    this.SetSoldierKillsAchievementByAttackAtLightMode(this.ViewModel == null ? null : ViewModel.SoldierKillsAchievementByAttackAtLightMode);
                    this.SetSoldierKillsAchievementByDefenceAtLightMode(this.ViewModel == null ? null : ViewModel.SoldierKillsAchievementByDefenceAtLightMode);
                    this.SetEffectiveTitleMaster(this.ViewModel == null ? null : ViewModel.EffectiveTitleMaster);
                    this.SetVipRank(this.ViewModel == null ? null : ViewModel.VipRank);
                });

            // Refreshes only the field whose property name arrives. Names not listed here are
            // ignored.
            SourcePropertyChangedEvent
                .Subscribe(value => {
                    switch (value.EventArgs.PropertyName) {
                        case "User":
                            this.SetUser(this.ViewModel == null ? null : ViewModel.User);
                            break;
                        case "Hero":
                            this.SetHero(this.ViewModel == null ? null : ViewModel.Hero);
                            break;
                        case "HeroThumbnail":
                            this.SetHeroThumbnail(this.ViewModel == null ? null : ViewModel.HeroThumbnail);
                            break;
                        case "Alliance":
                            this.SetAlliance(this.ViewModel == null ? null : ViewModel.Alliance);
                            break;
                        case "Power":
                            this.SetPower(this.ViewModel == null ? null : ViewModel.Power);
                            break;
                        case "PowerRanking":
                            this.SetPowerRanking(this.ViewModel == null ? null : ViewModel.PowerRanking);
                            break;
                        case "FieldBossKillsPoint":
                            this.SetFieldBossKillsPoint(this.ViewModel == null ? null : ViewModel.FieldBossKillsPoint);
                            break;
                        case "FieldBossKillsRanking":
                            this.SetFieldBossKillsRanking(this.ViewModel == null ? null : ViewModel.FieldBossKillsRanking);
                            break;
                        case "SoldierKillsPointByAttack":
                            this.SetSoldierKillsPointByAttack(this.ViewModel == null ? null : ViewModel.SoldierKillsPointByAttack);
                            break;
                        case "SoldierKillsPointByDefense":
                            this.SetSoldierKillsPointByDefense(this.ViewModel == null ? null : ViewModel.SoldierKillsPointByDefense);
                            break;
                        case "SoldierKillsAchievementByAttackAtLightMode":
                            this.SetSoldierKillsAchievementByAttackAtLightMode(this.ViewModel == null ? null : ViewModel.SoldierKillsAchievementByAttackAtLightMode);
                            break;
                        case "SoldierKillsAchievementByDefenceAtLightMode":
                            this.SetSoldierKillsAchievementByDefenceAtLightMode(this.ViewModel == null ? null : ViewModel.SoldierKillsAchievementByDefenceAtLightMode);
                            break;
                        case "EffectiveTitleMaster":
                            this.SetEffectiveTitleMaster(this.ViewModel == null ? null : ViewModel.EffectiveTitleMaster);
                            break;
                        // Mode, Permission, PlayerAllianceName and PlayerHomeWorldId are not
                        // re-applied here. Button visibility set from Mode and Permission changes
                        // only when SetBindingThis runs again for a new data context. The alliance
                        // name and home world are read at click time anyway.
                        case "Mode":
                            break;
                        case "Permission":
                            break;
                        case "PlayerAllianceName":
                            break;
                        case "PlayerHomeWorldId":
                            break;
                        case "VipRank":
                            this.SetVipRank(this.ViewModel == null ? null : this.ViewModel.VipRank);
                            break;
                    }
                });

            // Does the same full refresh as the DataContextChanged handler, for a model already
            // assigned when Start runs.
            var viewModel = ViewModel;
            if (viewModel != null) {
                this.SetBindingThis(this.ViewModel);
                this.SetUser(this.ViewModel == null ? null : this.ViewModel.User);
                this.SetHero(this.ViewModel == null ? null : ViewModel.Hero);
                this.SetHeroThumbnail(this.ViewModel == null ? null : ViewModel.HeroThumbnail);
                this.SetAlliance(this.ViewModel == null ? null : this.ViewModel.Alliance);
                this.SetPower(this.ViewModel == null ? null : this.ViewModel.Power);
                this.SetPowerRanking(this.ViewModel == null ? null : this.ViewModel.PowerRanking);
                this.SetFieldBossKillsPoint(this.ViewModel == null ? null : this.ViewModel.FieldBossKillsPoint);
                this.SetFieldBossKillsRanking(this.ViewModel == null ? null : this.ViewModel.FieldBossKillsRanking);
                this.SetSoldierKillsPointByAttack(this.ViewModel == null ? null : this.ViewModel.SoldierKillsPointByAttack);
                this.SetSoldierKillsPointByDefense(this.ViewModel == null ? null : this.ViewModel.SoldierKillsPointByDefense);
                this.SetSoldierKillsAchievementByAttackAtLightMode(this.ViewModel == null ? null : this.ViewModel.SoldierKillsAchievementByAttackAtLightMode);
                this.SetSoldierKillsAchievementByDefenceAtLightMode(this.ViewModel == null ? null : this.ViewModel.SoldierKillsAchievementByDefenceAtLightMode);
                this.SetEffectiveTitleMaster(this.ViewModel == null ? null : this.ViewModel.EffectiveTitleMaster);
                this.SetVipRank(this.ViewModel == null ? null : this.ViewModel.VipRank);
            }
        }

        /// <summary>
        /// Footer slot 0. Its label is set in StartInternal, but its click is wired in
        /// SetBindingThis because the achievements dialog needs the model.
        /// </summary>
        private CommonButton AchievementButton {
            get { return this._footerButtons[0]; }
        }

        private CommonButton MemorialTitleButton {
            get { return this._footerButtons[1]; }
        }

        /// <summary>
        /// Footer slot 2. Its visibility and click both depend on the model's Permission, so both
        /// are set in SetBindingThis.
        /// </summary>
        private CommonButton InducementButton {
            get { return this._footerButtons[2]; }
        }

        private CommonButton MailButton {
            get { return this._footerButtons[3]; }
        }

        /// <summary>
        /// Base start logic runs first. These subscriptions are not added to
        /// DataContextDisposables, so they stay in place across data context changes.
        /// </summary>
        protected override void StartInternal() {
            base.StartInternal();

            this._titleText.text = ScriptLocalization.TermDefinition_ProfileDialog.Profile;

            this._heroHeaderText.text = ScriptLocalization.TermDefinition_Common.Hero;
            this._allianceHeaderText.text = ScriptLocalization.TermDefinition_ProfileDialog.BelongingAlliance;
            // Label slot 0 pairs with _powerText, 1 with _powerRankText, 2 with _bossKillsText, 3
            // with _bossKillsRankText, and 4 to 7 with the four troop knock-out texts in
            // declaration order.
            this._summaryLabelTexts[0].text = ScriptLocalization.TermDefinition_Common.Power;
            this._summaryLabelTexts[1].text = ScriptLocalization.TermDefinition_ProfileDialog.PowerRanking;
            this._summaryLabelTexts[2].text = ScriptLocalization.TermDefinition_ProfileDialog.MonsterSlain;
            this._summaryLabelTexts[3].text = ScriptLocalization.TermDefinition_ProfileDialog.MonsterSlainRanking;
            this._summaryLabelTexts[4].text = ScriptLocalization.TermDefinition_ProfileDialog.TroopsKnockedOutByAttack;
            this._summaryLabelTexts[5].text = ScriptLocalization.TermDefinition_ProfileDialog.TroopsKnockedOutByDefense;
            this._summaryLabelTexts[6].text = ScriptLocalization.TermDefinition_ProfileDialog.TroopsKnockedOutByAttackAtLightMode;
            this._summaryLabelTexts[7].text = ScriptLocalization.TermDefinition_ProfileDialog.TroopsKnockedOutByDefenceAtLightMode;

            // ヒーローPRページ
            this._heroButton.Label = ScriptLocalization.TermDefinition_Common.Hero;
            // The hero button only closes the dialog with "Valiant". SetHero controls whether it
            // can be clicked.
            this._heroButton.Click
                .Subscribe(_ => {
                    this.Close(@"Valiant");
                });

            // 所属同盟プロフィール
            this._allianceButton.Label = ScriptLocalization.TermDefinition_Common.Alliance;
            // Closes with "Alliance". SetBindingThis decides whether the button is visible, and
            // SetAlliance decides whether it is interactable.
            this._allianceButton.Click
                .Subscribe(_ => {
                    this.Close(@"Alliance");
                });

            // 戦績ページ
            this.AchievementButton.Label = ScriptLocalization.TermDefinition_Common.Achievement;

            // 称号ページ
            this.MemorialTitleButton.Label = ScriptLocalization.TermDefinition_Common.MemorialTitle;
            // Closes with "MemorialTitle". Unlike the achievement and recruit buttons, this one
            // needs no model data.
            this.MemorialTitleButton.Click
                .Subscribe(_ => {
                    this.Close(@"MemorialTitle");
                });

            // 勧誘
            this.InducementButton.Label = ScriptLocalization.TermDefinition_ProfileDialog.Recruit;

            // メール
            this.MailButton.Label = ScriptLocalization.TermDefinition_Common.Mail;
            // The mail button returns "Report", not a mail-named result, so the opener's handling
            // must match this string.
            this.MailButton.Click
                .Subscribe(_ => {
                    this.Close(@"Report");
                });

            // 閉じる
            this._closeButton.Sound = SoundEffectNames.Cancel;
            this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            // Plays the cancel sound and closes without a result string.
            this._closeButton.Click
                .Subscribe(_ => {
                    this.Close();
                });

            // Must stay last so the initial model refresh runs after all labels and static buttons
            // are set up.
            this.OnStart();
        }

        /// <summary>
        /// Wires the effective-title, menu, achievement and recruit buttons to coroutines started
        /// through TaskHelper. It then sets the visibility of the alliance, recruit and mail
        /// buttons from the Mode and Permission values held at this moment.
        /// </summary>
        private void SetBindingThis(ProfileDialogModel value) {
            // 称号詳細を開く
            this.DataContextDisposables.Add(
                this._effectiveTitleButton.Click
                    .Subscribe(_ => {
                        // The coroutine is started and not awaited here. Each click starts a new
                        // one, so repeated clicks can open overlapping dialogs.
                        TaskHelper.StartCoroutine(this.ShowEffectiveTitleDetailDialogIterator(value)).FireAndForget();
                    }));

            // ユーザーメニューを開く
            this.DataContextDisposables.Add(
                this._menuButton.Click
                    .Subscribe(_ => {
                        TaskHelper.StartCoroutine(this.ShowMenuIterator(value)).FireAndForget();
                    }));

            // 戦績を開く
            this.DataContextDisposables.Add(
                this.AchievementButton.Click
                    .Subscribe(_ => {
                        TaskHelper.StartCoroutine(this.ShowAchievementsIterator(value)).FireAndForget();
                    }));

            // 勧誘
            this.DataContextDisposables.Add(
                this.InducementButton.Click
                    .Subscribe(_ => {
                        TaskHelper.StartCoroutine(this.InduceIterator(value)).FireAndForget();
                    }));

            // The alliance button is shown only in VisibleAllianceButton mode. In that same mode,
            // the menu button also closes with "Alliance" (see ShowMenuIterator).
            switch (value.Mode) {
                case ProfileDialogModel.MenuMode.VisibleAllianceButton:
                    this._allianceButton.gameObject.SetActive(true);
                    break;
                default:
                    this._allianceButton.gameObject.SetActive(false);
                    break;
            }
            // Recruit and mail are each shown only when their flag is set in Permission. For
            // example, a Permission holding SendMail but not Induce shows Mail and hides Recruit.
            this.InducementButton.gameObject.SetActive(PermissionExtensions.HasFlag(value.Permission, User.Permission.Induce));
            this.MailButton.gameObject.SetActive(PermissionExtensions.HasFlag(value.Permission, User.Permission.SendMail));
        }

        /// <summary>
        /// A null rank hides the whole VIP group and skips loading. A value such as 3 shows the
        /// group and requests the icon for rank 3 asynchronously. That load is tied to
        /// CancelOnUnsubscribed.
        /// </summary>
        private void SetVipRank(int? value) {
            this._vipRankGroup.SetActive(value.HasValue);
            
            if (value.HasValue) {
                this._vipRankImage.SetVipIconAsync(this.GetAssetManager(), value.Value, this.CancelOnUnsubscribed).FireAndForget();
            }
        }

        /// <summary>
        /// Builds a fresh thumbnail model every time. The memorial title, alliance rank icon and
        /// assignment icon are only written when present, so a user lacking them keeps whatever an
        /// earlier user left there. The name and comment are overwritten on every call.
        /// </summary>
        private void SetUser(User value) {
            this._userImageContent.DataContext = new UserThumbnailContentModel(value, false, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            if (value.MemorialTitle != null) {
                this._memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), value.MemorialTitle, this.CancelOnUnsubscribed).FireAndForget();
                this._memorialTitleText.text = value.MemorialTitle.Name;
            }
            
            if (value.AllianceMembership != null) {
                this._allianceRankIconImage.SetAllianceRankIconAsync(this.GetAssetManager(), value.AllianceMembership.Rank).FireAndForget();
            }
            
            // The image id is nullable, and the icon is requested only when it has a value.
            var imageId = value.AllianceAssignmentImageId;
            if (imageId != null) {
                this._allianceAssignmentIconImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), imageId.Value).FireAndForget();
            }

            this._userNameText.text = value.Name;

            this._commentText.text = value.Comment;
        }

        /// <summary>
        /// Only enables or disables the hero button. The hero's picture, name and level come from
        /// SetHeroThumbnail.
        /// </summary>
        private void SetHero(ValiantOutline value) {
            this._heroButton.Interactable = value != null;
        }

        /// <summary>
        /// A null thumbnail changes nothing, so the previous hero content and texts stay visible.
        /// </summary>
        private void SetHeroThumbnail(HeroThumbnailContentModel value) {
            if (value == null) {
                return;
            }

            this._heroContent.DataContext = value;

            this._heroNameText.text = value.Hero.Name;
            // Fills LevelWithTagFormat with the hero level, in the same way SetAlliance formats
            // the alliance level.
            this._heroLevelText.text = string.Format(ScriptLocalization.TermDefinition_ProfileDialog.LevelWithTagFormat, value.Hero.Level);
        }

        /// <summary>
        /// With an alliance, this loads its symbol (cancelled on destroy, not on unsubscribe),
        /// shows its display name and level, and enables the button. Without one, it shows the None
        /// text, clears the level and disables the button. The symbol image is left unchanged in
        /// that case.
        /// </summary>
        private void SetAlliance(AllianceOutline value) {
            if (value != null) {
                this._allianceSymbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.IconImageId, this.CancelOnDestroy).FireAndForget();

                this._allianceNameText.text = value.GetDisplayName();

                this._allianceLevelText.text = string.Format(ScriptLocalization.TermDefinition_ProfileDialog.LevelWithTagFormat, value.Level);

                this._allianceButton.Interactable = true;
            } else {
                this._allianceNameText.text = ScriptLocalization.TermDefinition_Common.None;

                this._allianceLevelText.text = string.Empty;

                this._allianceButton.Interactable = false;
            }
        }

        /// <summary>
        /// Power and the kill counts below arrive as display-ready strings and are assigned
        /// unchanged.
        /// </summary>
        private void SetPower(string value) {
            this._powerText.text = value;
        }

        /// <summary>
        /// GetValueOrDefault turns null into 0, so both null and 0 show Uncalculated, and
        /// value.Value is read only when a nonzero rank exists. For example, 1234 is passed through
        /// ToSeparateString into RankFormat.
        /// </summary>
        private void SetPowerRanking(int? value) {
            this._powerRankText.text = value.GetValueOrDefault() != 0
                ? string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, value.Value.ToSeparateString())
                : ScriptLocalization.TermDefinition_Common.Uncalculated;
        }

        private void SetFieldBossKillsPoint(string value) {
            this._bossKillsText.text = value;
        }

        /// <summary>
        /// Follows the same rule as SetPowerRanking: null or 0 shows Uncalculated, and any other
        /// rank is formatted with RankFormat.
        /// </summary>
        private void SetFieldBossKillsRanking(int? value) {
            this._bossKillsRankText.text = value.GetValueOrDefault() != 0
                ? string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, value.Value.ToSeparateString())
                : ScriptLocalization.TermDefinition_Common.Uncalculated;
        }

        private void SetSoldierKillsPointByAttack(string value) {
            this._killsByAttackText.text = value;
        }

        private void SetSoldierKillsPointByDefense(string value) {
            this._killsByDefenseText.text = value;
        }

        private void SetSoldierKillsAchievementByAttackAtLightMode(string value) {
            this._killsByAttackAtLightModeText.text = value;
        }

        private void SetSoldierKillsAchievementByDefenceAtLightMode(string value) {
            this._killsByDefenseAtLightModeText.text = value;
        }

        /// <summary>
        /// A null master hides the effective-title button, which also removes the only way to open
        /// its detail dialog. Otherwise the button is shown and its icon is loaded by ImageId.
        /// </summary>
        private void SetEffectiveTitleMaster(EffectiveTitleMaster value) {
            var visible = value != null;
            this._effectiveTitleButton.gameObject.SetActive(visible);

            if (visible) {
                this._effectiveTitleImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), value.ImageId, this.CancelOnUnsubscribed).FireAndForget();
            }
        }

        /// <summary>
        /// In VisibleAllianceButton mode the menu button does not open a menu. It closes this
        /// dialog with "Alliance", the same as the alliance button. In other modes it opens the
        /// user menu for this model and yields its task.
        /// </summary>
        private IEnumerator ShowMenuIterator(ProfileDialogModel value) {
            switch (value.Mode) {
                case ProfileDialogModel.MenuMode.VisibleAllianceButton:
                    this.Close("Alliance");
                    break;
                default:
                    yield return this.GetDialogGroup().ShowUserMenuDialogAsync(value);
                    break;
            }
        }

        /// <summary>
        /// Opens the achievements dialog for the profiled user's id, passing the effective title
        /// master along with it.
        /// </summary>
        private IEnumerator ShowAchievementsIterator(ProfileDialogModel value) {
            var result = this.GetDialogGroup().ShowAchievementDialogIteratorAsync(value.EffectiveTitleMaster, value.User.Id);
            yield return result;
        }

        /// <summary>
        /// Recruiting works only for a user whose HomeWorldId equals the viewer's
        /// PlayerHomeWorldId.
        /// </summary>
        private IEnumerator InduceIterator(ProfileDialogModel value) {
            // 相手が同じサーバー内のユーザーかチェック
            if (value.PlayerHomeWorldId != value.User.HomeWorldId) {
                // On a world mismatch, this shows a message with MainModalWithCanNotClose options
                // without waiting for it, then ends the coroutine.
                this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_ProfileDialog.CannotInduceUserFromOtherWorld, default(CommonDialogMode), DialogCreationOptions.MainModalWithCanNotClose)
                    .FireAndForget();
                yield break;
            }

            // メッセージ入力のダイアログを表示
            var userName = value.User.Name;
            // The input dialog receives the target's name and the viewer's alliance name. The name
            // is also kept locally for the success message.
            var task = this.ShowAllianceInducementMessageInputDialogAsync(userName, value.PlayerAllianceName);

            yield return task;

            // Task.Result is read only after the yield has waited on the task. A null or empty
            // message is treated as cancelled and nothing is sent.
            var message = task.Result;
            if (!string.IsNullOrEmpty(message)) {
                // サーバー経由で勧誘処理実行
                value.InduceAsync(message).OnSuccess(() =>
                                                     this.GetDialogGroup().ShowConfirmationMessageAsync(string.Format(ScriptLocalization.TermDefinition_ProfileDialog.RecruitedFormat, userName), default(CommonDialogMode), DialogCreationOptions.MainModal))
                    .FireAndForget();
            }
        }

        private IEnumerator ShowEffectiveTitleDetailDialogIterator(ProfileDialogModel value) {
            // Builds the detail model from the effective title master, a User.Outline made of the
            // name and memorial title, and the power string, then opens the detail dialog and
            // yields its task.
            var data = new ProfileEffectiveTitleDetailDialogModel(value.EffectiveTitleMaster, new User.Outline(value.User.Name, value.User.MemorialTitle), value.Power);
            var task = this.GetDialogGroup().ShowEffectiveTitleDetailDialogIteratorAsync(data);
            yield return task;
        }
        #endregion
    }
}
