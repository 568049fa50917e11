/*
 * Shows a timed notification pop-up whose text, picture, sound and social progress report come
 * from a NotificationEmphasisDialogModel. On start it subscribes to context replacement and to
 * model property changes, then applies whatever model is already present. Applying a model starts
 * the picture load. After the load completes, or fails and is logged, a sound chosen by
 * notification type may play, and a coroutine fades the content in, holds it, fades it out and
 * closes the dialog. Title, description and social id are applied straight away without waiting
 * for the picture.
 */
using GeneratedCommon.Rts;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Platforms;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace Belsavio.Views.Notifications
{
    [DataContextType(typeof(NotificationEmphasisDialogModel))]
    public class NotificationEmphasisDialog
        : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField] private CanvasGroup _contentCanvasGroup = null;
        [SerializeField] private Text _titleText = null;
        [SerializeField] private Text _descriptionText = null;
        [SerializeField] private RawImage _symbolicImage = null;
        [SerializeField] private GameObject _memorialTitleGroup = null;
        [SerializeField] private Image _memorialTitleImage = null;

        Type IDataContextType.DataContextType
        {
            // Returns the same model type as the DataContextType attribute on the class.
            get { return typeof(NotificationEmphasisDialogModel); }
        }

        public NotificationEmphasisDialogModel ViewModel
        {
            // Null when no context is set; a context of any other type makes this cast throw.
            get { return (NotificationEmphasisDialogModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A context cleared to null leaves the current text and picture as they are.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetDescription(ViewModel?.Description);
                SetSocialId(ViewModel?.SocialId);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only Title, Description and SocialId are re-applied on change; the other listed
                // properties take effect only when a whole new model is bound through
                // DataContextChanged.
                switch (value.EventArgs.PropertyName)
                {
                    case "Title":
                        {
                            SetTitle(ViewModel?.Title);
                            break;
                        }
                    case "Description":
                        {
                            SetDescription(ViewModel?.Description);
                            break;
                        }
                    case "IsMemorialTitle":
                        break;
                    case "ImageId":
                        break;
                    case "MemorialTitleOutline":
                        break;
                    case "NotificationType":
                        break;
                    case "SocialId":
                        {
                            SetSocialId(ViewModel?.SocialId);
                            break;
                        }
                }
            });

            // Applies a model that was assigned before start, so the dialog shows it even if no
            // change event arrives afterwards.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetDescription(ViewModel?.Description);
                SetSocialId(ViewModel?.SocialId);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetTitle(string value)
        {
            _titleText.text = value;
        }

        private void SetDescription(string value)
        {
            _descriptionText.text = value;
        }

        private void SetSocialId(SocialId value)
        {
            // A null id sends no report; the report task is not awaited, so the dialog does not
            // wait for it.
            if (value == null) return;
            var controller = this.GetDataBagValue<SocialController>();
            controller.ReportProgressAsync(value).FireAndForget();
        }

        private void SetBindingThis(NotificationEmphasisDialogModel value)
        {
            LoadImageOrContinueAsync(value).OnSuccess(() =>
            {
                // GameNotification plays Notice3, Introduction and MemorialTitle both play
                // Notice5, and any other type plays nothing.
                if (value.PlaysNotificationSound)
                {
                    switch (value.NotificationType)
                    {
                        case NotificationType.GameNotification:
                            {
                                this.Play(SoundEffectNames.Notice3).FireAndForget();
                                break;
                            }
                        case NotificationType.Introduction:
                            {
                                this.Play(SoundEffectNames.Notice5).FireAndForget();
                                break;
                            }
                        case NotificationType.MemorialTitle:
                            {
                                this.Play(SoundEffectNames.Notice5).FireAndForget();
                                break;
                            }
                    }
                }

                // The coroutine stops when this view is destroyed, and CancelOnDestroy also
                // cancels the fades and the delay inside it.
                TaskHelper.StartCoroutine(ShowIterator(CancelOnDestroy).TakeUntilDestroyed(this));
            }).FireAndForget();
        }

        private Task LoadImageAsync(NotificationEmphasisDialogModel value)
        {
            // ImageId takes precedence: when it is set, the memorial title outline is not loaded
            // even if present.
            if (value.ImageId.HasValue)
            {
                return _symbolicImage.SetNotificationTextureAsync(this.GetAssetManager(), value.ImageId.Value);
            }

            if (value.MemorialTitleOutline != null)
            {
                // The memorial title group is activated only after the icon has loaded, and only
                // this load receives a cancellation token.
                return _memorialTitleImage
                    .SetMemorialTitleIconAsync(this.GetAssetManager(), value.MemorialTitleOutline, CancelOnUnsubscribed)
                    .OnSuccess(() => _memorialTitleGroup.SetActive(true));
            }

            // With no picture to load the task is already complete, so the sound and show sequence
            // follow at once.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads the picture; if loading fails, the pop-up is still shown without it. A cancelled
        /// load (context replaced or view destroyed) shows nothing.
        /// </summary>
        private async Task LoadImageOrContinueAsync(NotificationEmphasisDialogModel value)
        {
            try
            {
                await LoadImageAsync(value);
            }
            catch (OperationCanceledException)
            {
                // Rethrown so that cancellation is not logged as an error.
                throw;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private IEnumerator ShowIterator(CancellationToken ct)
        {
            // If cancellation was already requested before the coroutine first runs, nothing is
            // faded and the dialog is not closed here.
            if (ct.IsCancellationRequested) yield break;

            // With these values the content fades in over 0.2 s, stays for 4 s and fades out over
            // 0.1 s, about 4.3 s in all.
            yield return _contentCanvasGroup.FadeAsync(1.0f, .2f, ct);
            yield return Task.Delay(4000, ct);
            yield return _contentCanvasGroup.FadeAsync(0.0f, .1f, ct);

            // The dialog may have been closed elsewhere while it was shown; this check keeps it
            // from being closed twice.
            if (IsClosed) yield break;
            Close();
        }
    }
}
