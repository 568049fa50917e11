/*
 * Plays queued in-game notifications one at a time as an animated banner with text, icon, and
 * optional sound, voice and vibration. Setting a NotificationViewModel as data context starts a
 * coroutine loop. The loop waits for view initialization, sleeps on the model's Notified signal
 * while the queue is empty, then drains the queue, splitting a 4000 ms budget among what remains.
 * The loop's cancellation is registered in DataContextDisposables. Placement and fading are
 * adjusted separately from the queue.
 */
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Pages;
using Belsavio.Pages.SuspensionManagement;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.ComponentModel;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using TaskApplicationExtensions = GeneratedCommon.Tasks.TaskApplicationExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Views.Notifications
{
  [DataContextType(typeof (NotificationViewModel))]
  public class NotificationView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
  {
    [SerializeField]
    private CanvasGroup _rootCanvasGroup;
    [SerializeField]
    private RectTransform _container;
    [SerializeField]
    private Text _descriptionText;
    [SerializeField]
    private Image _iconImage;
    [SerializeField]
    private Animator _notificationAnimator;
    /// <summary>
    /// Starts at the enum's default value, so a first request for that same value leaves the
    /// container where the scene placed it.
    /// </summary>
    private NotificationPositionType _notificationPosition;
    /// <summary>
    /// Cancels the fade currently running; replaced on each SetNotificationActive call.
    /// </summary>
    private CancellationTokenSource _fadeCts;
    /// <summary>
    /// Maps sound types to sound effects. Types missing from this table play nothing, and several
    /// types share the same effect.
    /// </summary>
    private readonly Dictionary<NotificationSoundType, SoundEffectNames> SeConvertTable = new Dictionary<NotificationSoundType, SoundEffectNames>()
    {
      {
        NotificationSoundType.Common,
        SoundEffectNames.NoticeCommon1
      },
      {
        NotificationSoundType.Alert,
        SoundEffectNames.Notice2
      },
      {
        NotificationSoundType.AllianceHelp,
        SoundEffectNames.Notice7
      },
      {
        NotificationSoundType.BossHelp,
        SoundEffectNames.Notice8
      },
      {
        NotificationSoundType.BoostCompleted,
        SoundEffectNames.Notice6
      },
      {
        NotificationSoundType.QuestCompleted,
        SoundEffectNames.Notice9
      },
      {
        NotificationSoundType.MarchArrivalResultAttackCity,
        SoundEffectNames.NoticeCommon1
      },
      {
        NotificationSoundType.AcquiredReward,
        SoundEffectNames.GetItem
      },
      {
        NotificationSoundType.DeleteBuildingCompleted,
        SoundEffectNames.FinishDestroy
      },
      {
        NotificationSoundType.CreateBuildingCompleted,
        SoundEffectNames.FinishBuilding
      },
      {
        NotificationSoundType.CreateSoldierCompleted,
        SoundEffectNames.FinishTraining
      },
      {
        NotificationSoundType.Scout,
        SoundEffectNames.SendScout
      },
      {
        NotificationSoundType.MarchCompleted,
        SoundEffectNames.Notice1
      },
      {
        NotificationSoundType.UpgradeResearchCompleted,
        SoundEffectNames.FinishResearch
      },
      {
        NotificationSoundType.CraftCompleted,
        SoundEffectNames.ReportCraft
      },
      {
        NotificationSoundType.March,
        SoundEffectNames.StartMarch
      }
    };

    System.Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (NotificationViewModel);
      }
    }

    private void OnDataInitialized(NotificationViewModel data)
    {
      this.SetNotificationPosition(data.NotificationPosition);
      // This token belongs to this data context only. Its Cancel is registered in
      // DataContextDisposables, and the coroutine runs fire-and-forget with no owning GameObject.
      CancellationTokenSource cts = new CancellationTokenSource();
      TaskApplicationExtensions.FireAndForget(WelneLio.TaskHelper.StartCoroutine(this.UpdateLoop(data, cts.Token), (GameObject) null));
      this.DataContextDisposables.Add(Disposable.Create(() => cts.Cancel()));
    }

    private IEnumerator UpdateLoop(NotificationViewModel data, CancellationToken ct)
    {
      // Nothing is shown until the view's own initialization has completed.
      yield return this.InitializedTask;
      while (!ct.IsCancellationRequested)
      {
        // When the queue is empty, the loop waits for the next Notified signal or for
        // cancellation, instead of polling.
        if (data.Count() == 0)
          yield return GeneratedCommon.Tasks.TaskRxInterop.ToFirstTask<Null>(data.Notified, ct, false);
        // Checked again because cancellation is one way the wait above can end.
        if (ct.IsCancellationRequested)
          yield break;
        Notification notification;
        while ((notification = data.TryDequeue()) != null)
        {
          // The position is re-read for every notification, so an option change applies in the
          // middle of a queue.
          this.SetNotificationPosition(data.NotificationPosition);
          // Count is taken after dequeuing, so it is the backlog left. For example, with 3 queued,
          // the first shows for 4000/2 = 2000 ms; the last sees 0, which is raised to 1, and gets
          // 4000 ms.
          int count = data.Count();
          if (count <= 0)
            count = 1;
          int displayTime = 4000 / count;
          // Waits for the whole show iteration before dequeuing the next item. Sound is gated by
          // the user's option for that type.
          yield return WelneLio.TaskHelper.StartCoroutine(this.ShowNotificationIterator(ct, notification, displayTime, data.PlaysNotificationSound(notification.NotificationSoundType)), (GameObject) null);
          if (ct.IsCancellationRequested)
            yield break;
        }
      }
    }

    private IEnumerator ShowNotificationIterator(CancellationToken ct, Notification notification, int displayTime, bool isPlaySound)
    {
      // The animator's "Show" bool drives the banner in, and it is cleared after the delay below.
      this._notificationAnimator.SetBool("Show", true);
      this._descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_NotificationView.NotificationDescriptionFormat, notification.Title, notification.Description);
      // The icon loads in the background while the text appears at once.
      TaskApplicationExtensions.FireAndForget(this.SetIconImageAsync(this._iconImage, this.GetAssetManager(), notification));
      if (isPlaySound)
        this.PlaySoundEffect(notification.NotificationSoundType);
      // A VoiceId of 0 means no voice; any other value is cast straight to VoiceType.
      if (notification.VoiceId != 0)
      {
        VoiceType voice = (VoiceType) notification.VoiceId;
        this.PlayVoice(voice);
      }
      if (notification.IsVibrate)
        VibrationManager.Vibrate();
      // Keeps the delay at least 1 ms.
      if (displayTime <= 0)
        displayTime = 1;
      // ContinueWith turns a canceled delay into a normally completed task, so cancellation cuts
      // the wait short instead of faulting the awaited task.
      yield return Task.Delay(displayTime, ct).ContinueWith(_ => { });
      this._notificationAnimator.SetBool("Show", false);
    }

    private void PlaySoundEffect(NotificationSoundType soundType)
    {
      SoundEffectNames result;
      // Skips types missing from the table and ones mapped to Nil. Interrupt is the ensemble mode
      // used for all notification effects.
      if (!this.SeConvertTable.TryGetValue(soundType, out result) || result == SoundEffectNames.Nil)
        return;
      this.Play(result, EnsembleMode.Interrupt);
    }

    /// <summary>
    /// Skips repositioning when the position is unchanged. Top uses one fixed offset; every other
    /// value falls back to the lower offset.
    /// </summary>
    private void SetNotificationPosition(NotificationPositionType position)
    {
      if (this._notificationPosition == position)
        return;
      this._notificationPosition = position;
      switch (position)
      {
        case NotificationPositionType.Top:
          this._container.anchoredPosition = new Vector2(0.0f, 572.5f);
          break;
        default:
          this._container.anchoredPosition = new Vector2(0.0f, -470f);
          break;
      }
    }

    /// <summary>
    /// Picks the icon in this order: related job, then alliance-gift treasure box, then display
    /// image id. The image is hidden first, so the previous notification's icon never lingers; if
    /// no source applies, it stays hidden.
    /// </summary>
    private Task SetIconImageAsync(Image image, AssetManager manager, Notification notification)
    {
      image.gameObject.SetActive(false);
      if (notification.RelatedJob != null)
        return image.SetJobIconAsync(manager, notification.RelatedJob);
      if (notification.Discriminator == NotificationType.AllianceGift)
      {
        // The cast relies on the AllianceGift discriminator matching the runtime type.
        NotificationAllianceGift notificationAllianceGift = (NotificationAllianceGift) notification;
        return image.SetTreasureBoxThumbnailAsync(manager, notificationAllianceGift.AllianceGiftMaster.ImageId, this.CancelOnUnsubscribed);
      }
      int? displayImageIdOrDefault = notification.GetDisplayImageIdOrDefault();
      if (displayImageIdOrDefault.HasValue)
        return image.SetNotificationIconAsync(manager, displayImageIdOrDefault.Value);
      return Task.CompletedTask;
    }

    /// <summary>
    /// Cancels any running fade before starting a new one, so two fades never fight over alpha. The
    /// target alpha is 1 when active and 0 otherwise, reached over the given duration.
    /// </summary>
    public void SetNotificationActive(bool isActive, float duration)
    {
      if (this._fadeCts != null)
        this._fadeCts.Cancel();
      this._fadeCts = new CancellationTokenSource();
      TaskApplicationExtensions.FireAndForget(this._rootCanvasGroup.FadeAsync(!isActive ? 0.0f : 1f, duration, this._fadeCts.Token, (EasingFunction) null));
    }

    public NotificationViewModel ViewModel
    {
      get
      {
        return (NotificationViewModel) this.DataContext;
      }
    }

    protected override void SetData(object source)
    {
      // Returns for a null source, or when the Unity object has been destroyed (Unity's == treats
      // that as null).
      if (source == null || (UnityEngine.Object) this == (UnityEngine.Object) null)
        return;
      NotificationViewModel viewModel = source as NotificationViewModel;
      if (viewModel == null)
        throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Views.Notifications.NotificationViewModel");
      // The base context is set before the loop starts. Each call starts a new loop with its own
      // token.
      base.SetData(source);
      this.SetData(viewModel);
    }

    private void SetData(NotificationViewModel data)
    {
      this.OnDataInitialized(data);
    }

    protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(sender, e);
      NotificationViewModel notificationViewModel = this.DataContext as NotificationViewModel;
      if (notificationViewModel == null)
        return;
    }

    protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.SourcePropertyChanged(sender, e);
      NotificationViewModel notificationViewModel = this.DataContext as NotificationViewModel;
      if (notificationViewModel == null)
        return;
    }
  }
}
