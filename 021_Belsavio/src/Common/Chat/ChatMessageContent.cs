/*
 * Renders one chat entry: a user or system thumbnail, an optional title icon, an optional VIP rank
 * icon, the sender name, the message, the elapsed time and a background sprite picked by
 * background type. On start, and on each non-null data context change, SetBindingThis subscribes
 * the message button and sets the thumbnail, background and time; the layout, name, VIP rank and
 * message setters then run in that order. Tapping the message opens a menu dialog through a
 * ChatMessageMenuDialogManager taken from the data bag. When that reports true, Result becomes
 * true and the view notifies _Click subscribers with itself. Icons load asynchronously and are not
 * awaited, with CancelOnUnsubscribed passed for cancellation.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;

namespace Belsavio.Common.Chat
{
    [WelneLio.DataContextType(typeof(Belsavio.DataModels.ChatContent))]
    public class ChatMessageContent : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer, Belsavio.Dialog.IDialogUser, Belsavio.Dialog.IFieldPositionNavigatableDialogUser, WelneLio.UI.Controls.IViewResult<bool>
    {
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _thumbnailGroup;
        [UnityEngine.SerializeField]
        private ContentControl _thumbnailContent;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _titleIconGroup;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Image _titleIconImage;
        [UnityEngine.SerializeField]
        private CommonButton _messageButton;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.LayoutElement _messageLayoutElement;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _vipRankIconGroup;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Image _vipRankIconImage;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _nameText;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _dateText;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _messageText;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Image _backgroundImage;
        /// <summary>
        /// Indexed by position by the four background properties below: 0 normal, 1 system, 2
        /// position, 3 report; a list shorter than four throws ArgumentOutOfRangeException when a
        /// missing index is read.
        /// </summary>
        [UnityEngine.SerializeField]
        private System.Collections.Generic.List<UnityEngine.Sprite> _backgroundSprites;
        
        System.Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(Belsavio.DataModels.ChatContent);
            }
        }
        
        public Belsavio.DataModels.ChatContent ViewModel
        {
            get
            {
                return ((Belsavio.DataModels.ChatContent)(((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext));
            }
        }

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return ;
                }

                this.SetBindingThis(this.ViewModel);
                // The null checks below can never fire because of the guard above; the Self, null
                // and empty fallbacks are never used here.
                this.SetLayoutMode((this.ViewModel == null) ? Belsavio.DataModels.ChatContentLayoutMode.Self : this.ViewModel.LayoutMode);
                this.SetUserOutline((this.ViewModel == null) ? null : this.ViewModel.UserOutline);
                this.SetUserVipRank((this.ViewModel == null) ? default(int?) : this.ViewModel.UserVipRank);
                this.SetMessage((this.ViewModel == null) ? null : this.ViewModel.Message);
            })
            ;
            
            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetLayoutMode((this.ViewModel == null) ? Belsavio.DataModels.ChatContentLayoutMode.Self : this.ViewModel.LayoutMode);
                this.SetUserOutline((this.ViewModel == null) ? null : this.ViewModel.UserOutline);
                this.SetUserVipRank((this.ViewModel == null) ? default(int?) : this.ViewModel.UserVipRank);
                this.SetMessage((this.ViewModel == null) ? null : this.ViewModel.Message);
            }
        }
        
        private UnityEngine.Sprite NormalBackground
        {
            get
            {
                // Index 0 also serves as the fallback for background types SetBackgroundType does
                // not list.
                return this._backgroundSprites[0];
            }
        }
        
        private UnityEngine.Sprite SystemMessageBackground
        {
            get
            {
                return this._backgroundSprites[1];
            }
        }
        
        private UnityEngine.Sprite PositionBackground
        {
            get
            {
                return this._backgroundSprites[2];
            }
        }
        
        private UnityEngine.Sprite ReportBackground
        {
            get
            {
                return this._backgroundSprites[3];
            }
        }
        
        /// <summary>
        /// Stays false until a menu dialog reports true; nothing shown here resets it.
        /// </summary>
        public bool Result
        {
            get;
            private set;
        }

        protected override void StartInternal()
        {
            base.StartInternal();
        
            this.OnStart();
        }
        
        private void SetBindingThis(Belsavio.DataModels.ChatContent value)
        {
            // The handler captures value, so a tap opens the menu for the model that was bound
            // when this subscription was made; each rebinding adds another subscription.
            this.DataContextDisposables.Add(this._messageButton.Click
            .Subscribe((_) =>
            {
                this.ShowMenuDialogAsync(value).FireAndForget();
            })
            );
            this.SetThumbnail(value);
            this.SetBackgroundType(value.BackgroundType());
            this.SetElapsedTime(value.FormattedElapsedTime());
        }
        
        private void SetLayoutMode(Belsavio.DataModels.ChatContentLayoutMode value)
        {
            // Other and Report put the message button last among its siblings and keep the
            // background unrotated; Self puts the thumbnail last and mirrors the background.
            // Minimum message height is 68 for Other and 106 for Self and Report; any other value
            // changes nothing and keeps the previous layout.
            switch (value)
            {
                case Belsavio.DataModels.ChatContentLayoutMode.Other:
                    {
                        _messageButton.transform.SetAsLastSibling();
                        _backgroundImage.transform.localEulerAngles = UnityEngine.Vector3.zero;
                        _messageLayoutElement.minHeight = 68f;
                        break;
                    }
                case Belsavio.DataModels.ChatContentLayoutMode.Self:
                    {
                        _thumbnailGroup.transform.SetAsLastSibling();
                        // A 180-degree turn about Y mirrors the bubble horizontally, so a Self
                        // entry's bubble faces the opposite way from Other and Report entries.
                        _backgroundImage.transform.localEulerAngles = new UnityEngine.Vector3(0, 180, 0);
                        _messageLayoutElement.minHeight = 106f;
                        break;
                    }
                case Belsavio.DataModels.ChatContentLayoutMode.Report:
                    {
                        _messageButton.transform.SetAsLastSibling();
                        _backgroundImage.transform.localEulerAngles = UnityEngine.Vector3.zero;
                        _messageLayoutElement.minHeight = 106f;
                        break;
                    }
            }
        }
        
        private void SetUserVipRank(int? value)
        {
            // The icon group is hidden when there is no rank, and the icon is only requested when
            // there is one.
            this._vipRankIconGroup.SetActive(value.HasValue);
            if (value.HasValue)
            {
                this._vipRankIconImage.SetVipSmallIconAsync(this.GetAssetManager(), value.Value, this.CancelOnUnsubscribed)
                .FireAndForget()
                ;
            }
        }
        
        private void SetUserOutline(Belsavio.DataModels.UserOutline value)
        {
            // A null outline shows an empty name instead of throwing.
            var name = (((value != null)) ? value.GetDisplayName() : (string.Empty));
            this._nameText.text = name;
        }
        
        private void SetMessage(string value)
        {
            this._messageText.text = value;
        }
        
        public System.Threading.Tasks.Task ShowMenuDialogAsync(Belsavio.DataModels.ChatContent value)
        {
            // The manager is read from the data bag on each tap, not cached.
            var dialogManager = this.GetDataBagValue<Belsavio.Controls.ChatMessageMenuDialogManager>();
        
            return dialogManager.ShowAsync(value)
            .OnSuccess(close =>
            {
                // Only a true result sets Result and raises the click; false leaves both
                // untouched.
                if (close)
                {
                    this.Result = true;
                    _Click.OnNext(this);
                }
            })
            ;
        }
        
        private void SetThumbnail(Belsavio.DataModels.ChatContent value)
        {
            // Hidden first so a reused view keeps no stale title icon; only Message entries whose
            // outline has an effective title turn it back on.
            _titleIconGroup.SetActive(false);
            
            switch (value.Discriminator)
            {
                case Belsavio.DataModels.ChatContentType.Message:
                    {
                        _thumbnailGroup.SetActive(true);
                        var data = new Belsavio.Views.User.UserThumbnailContentModel(value.UserOutline, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
                        _thumbnailContent.TrySetDatacontext(data, Belsavio.Views.User.UserThumbnailContentModel.EqualityComparer);
                        
                        var effectiveTitle = value.UserOutline.EffectiveTitleMaster;
                        if (effectiveTitle != null)
                        {
                            _titleIconGroup.SetActive(true);
                            _titleIconImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), effectiveTitle.ImageId, CancelOnUnsubscribed)
                            .FireAndForget();
                        }
                        
                        break;
                    }
                case Belsavio.DataModels.ChatContentType.Report:
                    _thumbnailGroup.SetActive(false);
                    break;
                // Covers every content type except Message and Report, showing a system thumbnail
                // built from the outline's ImageId.
                default:
                    {
                        _thumbnailGroup.SetActive(true);
                        var data = new Belsavio.Views.Thumbnail.SystemThumbnailContentModel(value.UserOutline.ImageId);
                        _thumbnailContent.TrySetDatacontext(data, Belsavio.Views.Thumbnail.SystemThumbnailContentModel.EqualityComparer);
                        break;
                    }
            }
        }
        
        private void SetBackgroundType(Belsavio.Common.Chat.ChatContentBackgroundType value)
        {
            // System and FieldBossHelp share the system sprite at index 1; unlisted values fall
            // back to the normal sprite.
            switch (value)
            {
                case Belsavio.Common.Chat.ChatContentBackgroundType.Normal:
                    _backgroundImage.sprite = NormalBackground;
                    break;
                case Belsavio.Common.Chat.ChatContentBackgroundType.System:
                case Belsavio.Common.Chat.ChatContentBackgroundType.FieldBossHelp:
                    _backgroundImage.sprite = SystemMessageBackground;
                    break;
                case Belsavio.Common.Chat.ChatContentBackgroundType.Position:
                    _backgroundImage.sprite = PositionBackground;
                    break;
                case Belsavio.Common.Chat.ChatContentBackgroundType.Report:
                    _backgroundImage.sprite = ReportBackground;
                    break;
                default:
                    _backgroundImage.sprite = NormalBackground;
                    break;
            }
        }
        
        private void SetElapsedTime(string value)
        {
            // Set once per binding from the model's formatted elapsed time; nothing here refreshes
            // it as time passes.
            this._dateText.text = value;
        }
    }
}
