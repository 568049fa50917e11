/*
 * Shows a short-lived text notice. When the dialog starts, and again on each later data-context
 * change, the view model's description goes into the text field and a coroutine runs. It may play
 * a notice sound, then fades the content in over 0.2 s, holds for four seconds, fades out over 0.1
 * s and closes the dialog. Each new binding cancels the previous run's token source, so a
 * superseded run does not reach Close. The model fixes its description and sound flag when it is
 * constructed.
 */
using System.Collections;
using System.Threading;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UnityEngine;
using WelneLio.Timeline;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Models;
using System.ComponentModel;
using Belsavio.ResourceModel;
using WelneLio.Audio;
using GeneratedCommon.Tasks;
using System;
using Belsavio.DataModels;
using UnityEngine.UI;
using TaskNavigation.Navigatables.Dialogs;
using System.Threading.Tasks;

namespace Belsavio.Views.Notifications
{
    [DataContextType(typeof(NotificationTelopDialogModel))]
    public class NotificationTelopDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private CanvasGroup _contentCanvasGroup = default;
        [SerializeField]
        private Text _descriptionText = default;

        private CancellationTokenSource _showCancellation;

        private void OnStart()
        {
            // Rebinds on each data-context change so a new description restarts the display; a
            // null view model is ignored.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                        return;

                    SetBindingThis(ViewModel);
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(NotificationTelopDialogModel.Description):
                            break;
                    }
                });

            // Covers a view model that was already assigned before the subscription above was
            // made.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(NotificationTelopDialogModel value)
        {
            _descriptionText.text = value.Description;

            // Cancelling the previous source stops its fade and hold sequence, so two runs never
            // race to close the dialog.
            _showCancellation?.Cancel();
            _showCancellation?.Dispose();
            // Linked to CancelOnDestroy, so cancelling either that token or this source cancels
            // the run.
            _showCancellation = CancellationTokenSource.CreateLinkedTokenSource(CancelOnDestroy);
            ShowIterator(_showCancellation.Token, value.PlaysNotificationSound).TakeUntilDestroyed(this).StartCoroutine().FireAndForget();
        }

        private IEnumerator ShowIterator(CancellationToken ct, bool playsNotificationSound)
        {
            if (playsNotificationSound)
            {
                // The sound is not awaited, so the fade-in starts at once alongside it.
                this.Play(SoundEffectNames.Notice4, EnsembleMode.Override).FireAndForget();
            }

            yield return _contentCanvasGroup.FadeAsync(1.0f, 0.2f, ct);
            yield return Task.Delay(4000, ct);
            yield return _contentCanvasGroup.FadeAsync(0.0f, 0.1f, ct);

            // Skips closing when the dialog is already closed or this run was cancelled by a newer
            // binding.
            if (IsClosed || ct.IsCancellationRequested)
                yield break;

            Close();
        }

        public NotificationTelopDialogModel ViewModel => (NotificationTelopDialogModel)DataContext;

        Type IDataContextType.DataContextType => typeof(NotificationTelopDialogModel);
    }

    public class NotificationTelopDialogModel : DisposeOnDetachingBindableBase
    {
        public NotificationTelopDialogModel(string description, OptionModel optionModel)
        {
            Description = description;
            // The option is read once here, so later changes to the sound setting do not affect an
            // existing model.
            PlaysNotificationSound = optionModel.PlaysNotificationSound;
        }

        /// <summary>
        /// A world-news notification is shown through its Description text.
        /// </summary>
        public NotificationTelopDialogModel(NotificationWorldNews notification, OptionModel optionModel) : this(notification.Description, optionModel)
        {
        }

        public string Description { get; private set; }
        public bool PlaysNotificationSound { get; private set; }
    }
}
