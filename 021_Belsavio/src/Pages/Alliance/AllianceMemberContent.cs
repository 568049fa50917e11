/*
 * Renders one row of the alliance member list: thumbnail, rank and assignment icons, display name,
 * power, last-login text and an optional menu button. The view reads an AllianceMemberContentModel
 * and applies its three properties at three points: when the data context changes, when a matching
 * property-change notification arrives, and once at start. Clicking the menu button pushes the
 * view itself to the _Click subject. The model copies the last-login span from the user and fixes
 * the menu mode when it is constructed.
 */
#pragma warning disable 1591

using System;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using static Belsavio.Common.Profile.ProfileDialogModel;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceMemberContentModel))]
    public class AllianceMemberContent : CommonView, Belsavio.ResourceModel.IAssetConsumer
    {
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Image _allianceRankImage;
        [SerializeField]
        private Image _allianceAssignmentImage;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _lastLoginDateText;
        [SerializeField]
        private Image _powerIconImage;
        [SerializeField]
        private Text _powerLabelText;
        [SerializeField]
        private Text _powerValueText;
        [SerializeField]
        private CommonButton _menuButton;
        
        public AllianceMemberContentModel ViewModel
        {
            get
            {
                return (AllianceMemberContentModel)DataContext;
            }
        }
        
        /// <summary>
        /// The three setters run from three places so the row stays correct whether the context
        /// arrives before or after start, or changes one property at a time. The switch matches
        /// names through nameof, which keeps it in step with the model's property names.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                this.SetElapsedTimeSinceLastLogin(ViewModel == null ? null : ViewModel.ElapsedTimeSinceLastLogin);
                this.SetUser(ViewModel == null ? null : ViewModel.User);
                this.SetMode(ViewModel == null ? AllianceMemberContentModel.MenuDisplayMode.Hidden : ViewModel.Mode);
            });

            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(AllianceMemberContentModel.ElapsedTimeSinceLastLogin):
                        this.SetElapsedTimeSinceLastLogin(ViewModel == null ? null : ViewModel.ElapsedTimeSinceLastLogin);
                        break;
                    case nameof(AllianceMemberContentModel.User):
                        this.SetUser(ViewModel == null ? null : ViewModel.User);
                        break;
                    case nameof(AllianceMemberContentModel.Mode):
                        this.SetMode(ViewModel == null ? AllianceMemberContentModel.MenuDisplayMode.Hidden : ViewModel.Mode);
                        break;
                }
            });

            if (ViewModel != null)
            {
                this.SetElapsedTimeSinceLastLogin(ViewModel == null ? null : ViewModel.ElapsedTimeSinceLastLogin);
                this.SetUser(ViewModel == null ? null : ViewModel.User);
                this.SetMode(ViewModel == null ? AllianceMemberContentModel.MenuDisplayMode.Hidden : ViewModel.Mode);
            }
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            
            this.OnStart();
            
            // The power icon is the same for every user, so it is loaded once per view at start
            // and not in SetUser.
            this._powerIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Power);
            
            // Publishes the view itself, not the model, so a listener reads the member from the
            // view's DataContext.
            this._menuButton.Click.Subscribe(_ =>
            {
                this._Click.OnNext(this);
            });
        }
        
        /// <summary>
        /// Reads value.User before any check, so value is expected to be non-null. The thumbnail
        /// model is rebuilt on every call.
        /// </summary>
        private void SetUser(UserForAlliance value)
        {
            var userOutline = value.User;
            
            var thumbnailContentModel = new UserThumbnailContentModel(userOutline, true, MenuMode.None);
            this._thumbnailContent.DataContext = thumbnailContentModel;

            // 同盟ランク
            if (userOutline.AllianceMembership != null)
            {
                // The rank icon is loaded only for a user with a membership; otherwise the image
                // keeps whatever it showed before, which matters when the same view is given
                // another user.
                this._allianceRankImage.SetAllianceRankIconAsync(this.GetAssetManager(), userOutline.AllianceMembership.Rank).FireAndForget();
            }
                        
            // 役職マーク
            {
                var assignmentImageId = userOutline.AssignmentImageId;
                // The image is hidden when the user has no assignment image id and loaded only
                // when one exists.
                this._allianceAssignmentImage.gameObject.SetActive(assignmentImageId != null);
                if (assignmentImageId != null)
                {
                    this._allianceAssignmentImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), assignmentImageId.Value).FireAndForget();
                }
            }

            // 表示名
            this._nameText.text = userOutline.GetDisplayName();

            this._powerLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.Power;

            // パワー
            this._powerValueText.text = value.Power.Point;

        }

        /// <summary>
        /// Null hides the text. Under one day it shows hours rounded up at full opacity; from one
        /// day on it shows whole days, truncated, at 0.6 alpha. For example, 2 h 10 min gives 3
        /// hours, 3 days 20 h gives 3 days, and a zero span gives 0 hours.
        /// </summary>
        private void SetElapsedTimeSinceLastLogin(TimeSpan? value)
        {
            this._lastLoginDateText.gameObject.SetActive(value != null);
            if (value != null)
            {
                string lastLoginText = string.Empty;
                // Starts from the text's current color so that only the alpha changes and the RGB
                // set in the inspector is kept.
                UnityEngine.Color LastLoginTextColor = this._lastLoginDateText.color;
                if (value.Value.TotalDays < 1)
                {
                    lastLoginText = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AllianceMemberContent.WithinHoursFormat, Math.Ceiling(value.Value.TotalHours));
                    LastLoginTextColor.a = 1f;
                }
                else
                {
                    lastLoginText = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AllianceMemberContent.DaysBeforeFormat, (int)value.Value.TotalDays);
                    LastLoginTextColor.a = 0.6f;
                }

                // The hour or day phrase built above is nested inside the outer last-login format.
                this._lastLoginDateText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AllianceMemberContent.LastLoginFormat, lastLoginText);
                this._lastLoginDateText.color = LastLoginTextColor;
            }
        }

        /// <summary>
        /// Any value other than Visible hides the menu button.
        /// </summary>
        private void SetMode(AllianceMemberContentModel.MenuDisplayMode value)
        {
            var visible = value == AllianceMemberContentModel.MenuDisplayMode.Visible;
            this._menuButton.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// Every value is set once in the constructor through private setters, and the last-login span
    /// is copied from the user, so a later change on the user object is not seen by this model.
    /// </summary>
    public class AllianceMemberContentModel : BindableBase
    {
        public AllianceMemberContentModel(UserForAlliance user, MenuDisplayMode mode)
        {
            this.User = user;
            this.Mode = mode;
            this.ElapsedTimeSinceLastLogin = this.User.ElapsedTimeSinceLastLogin;
        }

        public TimeSpan? ElapsedTimeSinceLastLogin { get; private set; }
        public UserForAlliance User { get; private set; }
        public MenuDisplayMode Mode { get; private set; }
        public enum MenuDisplayMode{
            Hidden,
            Visible
        }
    }
}
