/*
 * Shows a scripted drama as a Unity dialog. When a DramaDialogModel becomes the data context, a
 * DramaPlayer walks its librettos and calls this dialog's Await methods for each action, talk and
 * selection. The dialog closes when playback ends. The dialog holds the state those calls share:
 * the log of shown lines, which of two background images is visible, the cached fade of the
 * gradation layer, and the lower and upper inventories of animation and banner models that two
 * item controls show. A tap on the screen button advances text or skips effects, the skip button
 * cancels the whole play, and most steps return at once when the component is destroyed or the
 * token is cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.ComponentModel.Inventories;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages;
using Belsavio.Pages.Startup;
using Belsavio.ResourceModel;
using Belsavio.Platforms.Payment;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Color = UnityEngine.Color;
using Material = UnityEngine.Material;
using Belsavio.Controls;

namespace Belsavio.Common.Drama
{
    [DataContextType(typeof(DramaDialogModel))]
    public class DramaDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        #region Fields

        [SerializeField] private CanvasGroup _rootCanvasGroup = null;
        /// <summary>
        /// Indexed by the integer value of a DramaAlignment; GetActorContainer returns null for an
        /// alignment past the end, and RemoveActorContent then does nothing.
        /// </summary>
        [SerializeField] private List<GameObject> _actorContainers = null;
        /// <summary>
        /// Read by fixed index in AddActorContentIterator: 0 regular actor, 1 tutorial, 2 right
        /// cut-in, 3 left cut-in, so the list must hold at least four prefabs.
        /// </summary>
        [SerializeField] private List<GameObject> _actorPrefabs = null;
        [SerializeField] private ListView _selectionListView = null;
        [SerializeField] private CanvasGroup _gradationGroup = null;
        [SerializeField] private CanvasGroup _windowGroup = null;
        [SerializeField] private ItemsControl _lowerAnimationItemsControl = null;
        [SerializeField] private ItemsControl _upperAnimationItemsControl = null;
        [SerializeField] private DramaMaskView _dramaMask = null;
        /// <summary>
        /// Used in turn for cross-fades: AwaitBackground fades in the image that is not current, on
        /// top, and then makes the old one transparent.
        /// </summary>
        [SerializeField] private List<RawImage> _backgroundImages = null;
        /// <summary>
        /// Index 0 is read as the grayscale material and index 1 as the sepia one, through the two
        /// properties below.
        /// </summary>
        [SerializeField] private List<Material> _backgroundMetarials = null;
        [SerializeField] private Text _nameText = null;
        [SerializeField] private Text _messageText = null;
        [SerializeField] private Animator _messageCursorAnimator = null;
        /// <summary>
        /// Its Click advances typed text, skips skippable effects and completes every message wait.
        /// </summary>
        [SerializeField] private CommonTangibleView _screenButton = null;
        [SerializeField] private DramaEffectView _effectView = null;
        [SerializeField] private DramaTelopView _telopView = null;
        [SerializeField] private DramaShutterView _shutterView = null;
        [SerializeField] private CommonButton _logButton = null;
        [SerializeField] private CommonButton _skipButton = null;

        /// <summary>
        /// Holds the running or finished fade-in of the gradation layer so that repeated requests
        /// share one fade; HideGraduationGroup resets it to null.
        /// </summary>
        private Task _gradationTask = null;
        /// <summary>
        /// Image id of the last background action; it is null after a background action without an
        /// image, which lets HideActorIterator hide the gradation once no whole-body actor remains.
        /// </summary>
        private int? _backgroundImageId = null;
        private RawImage _currentBackground = null;
        /// <summary>
        /// Every non-empty line shown by AwaitTalkIterator is appended here in order, and the log
        /// button passes the whole list to ToLogPageCommand.
        /// </summary>
        private List<DramaLogContentModel> _dramaLog = new List<DramaLogContentModel>();

        /// <summary>
        /// Animation and banner models with a layer below zero go to the lower inventory and all
        /// others to the upper; each inventory is bound in StartInternal to the collection that an
        /// ItemsControl displays.
        /// </summary>
        DictionaryInventory<DramaImageContentModelBase> _lowerImageModels =
            new DictionaryInventory<DramaImageContentModelBase>(true);
        DictionaryInventory<DramaImageContentModelBase> _upperImageModels =
            new DictionaryInventory<DramaImageContentModelBase>(true);
        ObservableCollection<DramaImageContentModelBase> _lowerImageModelCollection =
            new ObservableCollection<DramaImageContentModelBase>();
        ObservableCollection<DramaImageContentModelBase> _upperImageModelCollection =
            new ObservableCollection<DramaImageContentModelBase>();

        #endregion Fields

        #region Methods (IDataContextType)

        Type IDataContextType.DataContextType { get { return typeof(DramaDialogModel); } }

        /// <summary>
        /// Casts DataContext; it is null before a model is set, which the handlers below check.
        /// </summary>
        public DramaDialogModel ViewModel { get { return (DramaDialogModel)DataContext; } }

        private void OnStart()
        {
            // Each time the data context changes to a model, playback for that model starts
            // through SetBindingThis.
            DataContextChanged.Subscribe(dc => {
                if (ViewModel == null) {
                    return;
                }

                SetBindingThis(ViewModel);
            });

            SourcePropertyChangedEvent.Subscribe(value => {
                switch (value.EventArgs.PropertyName){
                case nameof(DramaDialogModel.ReviewUrl):
                    break;

                case nameof(ViewModel.Librettos):
                    break;

                case nameof(ViewModel.CanSkip):
                    break;

                case nameof(ViewModel.MovieVolume):
                    break;
                }
            });

            // Covers a model that was already set before these subscriptions were made.
            if (ViewModel != null) {
                SetBindingThis(ViewModel);
            }
        }

        private Material GrayscaleMaterial { get { return _backgroundMetarials[0]; } }
        private Material SepiaToneMaterial { get { return _backgroundMetarials[1]; } }

        /// <summary>
        /// DramaPlayer subscribes to this to cancel the whole play.
        /// </summary>
        public IObservable<ViewEventPattern> SkipButtonClick { get { return _skipButton.Click; } }
        #endregion Methods (IDataContextType)

        protected override void StartInternal()
        {
            base.StartInternal();
            _logButton.Label = I2.Loc.ScriptLocalization.TermDefinition_DramaDialog.Log;
            _skipButton.Label = I2.Loc.ScriptLocalization.TermDefinition_DramaDialog.Skip;

            // Each Bind result is added to Disposables, and each ItemsControl gets its collection
            // as data context, so the two layers show what the inventories hold.
            Disposables.Add(_lowerImageModels.Bind(_lowerImageModelCollection));
            _lowerAnimationItemsControl.DataContext = _lowerImageModelCollection;
            Disposables.Add(_upperImageModels.Bind(_upperImageModelCollection));
            _upperAnimationItemsControl.DataContext = _upperImageModelCollection;

            // The log button hands the accumulated _dramaLog to the model's command; the
            // null-conditional calls do nothing when no model or command is set.
            Disposables.Add(
                _logButton.Click.Subscribe(_ => {
                    ViewModel ?.ToLogPageCommand ?.Execute(_dramaLog);
                }));
            // Runs last, so the collections and buttons are ready before any playback can start.
            OnStart();
        }

        /// <summary>
        /// The skip and log buttons are always shown or hidden together.
        /// </summary>
        private void ShowSkipButton(bool isEnabled)
        {
            _skipButton.gameObject.SetActive(isEnabled);
            _logButton.gameObject.SetActive(isEnabled);
        }

        /// <summary>
        /// Starts a new DramaPlayer on the model's librettos each time it runs. The movie volume is
        /// passed as a getter, so MovieVolume is read when the getter is called rather than when
        /// playback starts.
        /// </summary>
        private void SetBindingThis(DramaDialogModel value)
        {
            if (!value.CanSkip) {
                ShowSkipButton(false);
            } else {
                ShowSkipButton(true);
            }

            var player = new DramaPlayer(this, _dramaMask);
            var task = player.PlayAsync(value.Librettos, () => value.MovieVolume, value.IsVoiceEnabled, NavigationToken, this.GetNavigationToken());

            // Runs when playback ends either way. The voice fades over 0.2 s and the dialog closes
            // first; only then is a fault rethrown as a DataCheckError ApplicationException that
            // carries the original exception.
            task.Then(_ => {
                this.FadeOutVoice(0.2f);

                this.Close();

                if (task.IsFaulted) {
                    throw new Belsavio.DataModels.ApplicationException(
                        ApplicationErrorType.DataCheckError,
                        I2.Loc.ScriptLocalization.TermDefinition_DramaDialog.DramaInterruptedByError,
                        task.Exception);
                }
            }, this)
            .FireAndForget();
        }

        /// <summary>
        /// Uses the integer value of the alignment as the index; ElementAtOrDefault gives null when
        /// the index is past the end.
        /// </summary>
        private GameObject GetActorContainer(DramaAlignment position)
        {
            return _actorContainers.ElementAtOrDefault((int)position);
        }

        /// <summary>
        /// Does nothing when this name is already playing. Otherwise it plays the first MusicNames
        /// member whose name equals bgmName exactly; an unknown name plays nothing.
        /// </summary>
        private void RestoreBgm(string bgmName)
        {
            if (bgmName == this.GetPlayingBgmName()) {
                return;
            }

            foreach (MusicNames name in Enum.GetValues(typeof(MusicNames))) {
                var n = Enum.GetName(typeof(MusicNames), name);
                if (n == bgmName) {
                    this.Play(name).FireAndForget();
                    break;
                }
            }
        }

        #region Methods (Actions)

        /// <summary>
        /// The this == null test uses Unity's overloaded equality, so it is true once the component
        /// has been destroyed; the talk then completes at once, as it also does after cancellation.
        /// </summary>
        internal Task AwaitTalk(DramaTalk dramaTalk, bool isVoiceEnabled, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            return TaskHelper.StartCoroutine(AwaitTalkIterator(dramaTalk, isVoiceEnabled, ct));
        }

        /// <summary>
        /// Focus goes to the speaker plus any OtherAlignments. For each message the voice, face and
        /// emotion are applied first. Only a message with text is then logged, typed out and waited
        /// on, and followed by the next-window sound. A message with empty text changes face or
        /// voice without waiting.
        /// </summary>
        private IEnumerator AwaitTalkIterator(DramaTalk dramaTalk, bool isVoiceEnabled, CancellationToken ct)
        {
            // Tutorial alignments leave the message window as it is, because SetMessage sends
            // their text through ViewModel.SetMessage.
            if (!IsTutorial(dramaTalk.Alignment)) {
                ShowWindowAsync(ct).FireAndForget(); // await しない
            }
            _nameText.text = dramaTalk.Name;

            var focusTargets = dramaTalk.OtherAlignments != null ? dramaTalk.OtherAlignments.ToList() : new List<DramaAlignment>();
            focusTargets.Add(dramaTalk.Alignment);
            ViewModel.SetFocus(focusTargets);

            foreach (DramaMessage message in dramaTalk.Messages) {
                if (!string.IsNullOrEmpty(message.VoiceName) && isVoiceEnabled) {
                    this.PlayVoice(message.VoiceName);
                }

                if (message.FacialType != null) {
                    ViewModel.SetActorface(dramaTalk.Alignment, (FacialType)message.FacialType);
                }

                if (message.EmotionType != null) {
                    ViewModel.SetEmotion(dramaTalk.Alignment, message.EmotionType.Value);
                }
                

                if (!string.IsNullOrEmpty(message.Message)) {
                    _dramaLog.Add(new DramaLogContentModel(dramaTalk.Name, message.Message, message.VoiceName));

                    SetMessageSize(message.FontSize ?? FontSizeType.Normal);

                    // WaitSeconds is the delay per character. Null gives 0.05 s, so 50 ms; 0 gives
                    // 0 ms, which makes ShowMessageIterator show the whole line at once.
                    var waitMs = (int)((message.WaitSeconds ?? 0.05) * 1000);
                    yield return SetMessage(dramaTalk.Alignment, message.Message, waitMs, ct);

                    // Stops before the sound effect, so a cancelled talk plays no next-window
                    // sound.
                    if (ct.IsCancellationRequested) {
                        yield break;
                    }

                    this.Play(SoundEffectNames.NextWindow).FireAndForget();
                }
            }

            yield return Task.Delay(100, ct);
        }

        /// <summary>
        /// Tutorial text goes to the view model and waits only for a tap, after which the tutorial
        /// cursor is hidden. Other text is typed into the main message box at waitMilliseconds per
        /// character.
        /// </summary>
        private Task SetMessage(DramaAlignment position, string message, int waitMilliseconds, CancellationToken ct)
        {
            if (IsTutorial(position)) {
                ViewModel.SetMessage(position, message);

                return AwaitMessageSkip(ct).OnSuccess(() => {
                    ViewModel.HideCursor(position);
                });
            } else {
                return TaskHelper.StartCoroutine(ShowMessageIterator(_messageText, message, waitMilliseconds, ct));
            }
        }

        /// <summary>
        /// With a wait of 0, the whole text and the cursor appear and one tap ends the line.
        /// Otherwise characters are appended one at a time, and each step waits for the
        /// per-character delay or the skip wait t, whichever ends first. Example: "Hi" at 50 ms
        /// shows "H", waits, shows "Hi", waits, then shows the cursor and waits for one more tap.
        /// </summary>
        private IEnumerator ShowMessageIterator(Text text, string message, int waitMilliseconds, CancellationToken ct)
        {
            if (waitMilliseconds == 0) {
                SetMessageCursor(true);
                text.text = message;

                yield return AwaitMessageSkip(ct);
            } else {
                // t is started with cts.Token, and cts is cancelled once typing ends, so a skip
                // wait still pending then does not stay alongside the final tap wait.
                var cts = ct.ToCancellationTokenSourceOneWay();
                var t = AwaitMessageSkip(cts.Token);

                SetMessageCursor(false);
                text.text = string.Empty;

                foreach (var c in message) {
                    // A cancelled token ends the iterator without showing the cursor or the rest
                    // of the text.
                    if (ct.IsCancellationRequested) {
                        yield break;

                    }

                    // A tap during typing completes t, and the rest of the text then appears in
                    // one step.
                    if (t.IsCompleted) {
                        text.text = message;
                        break;
                    }

                    text.text += c;
                    yield return Task.WhenAny(Task.Delay(waitMilliseconds, ct), t);
                }

                cts.Cancel();
                SetMessageCursor(true);
                // The finished line stays on screen with the cursor until one more tap.
                yield return _screenButton.Click.ToFirstTask(ct);
            }

            SetMessageCursor(false);
        }

        /// <summary>
        /// Does nothing when no cursor animator is assigned.
        /// </summary>
        private void SetMessageCursor(bool enabled)
        {
            if (_messageCursorAnimator == null) {
                return;
            }

            _messageCursorAnimator.gameObject.SetActive(enabled);

            if (enabled) {
            }
        }

        /// <summary>
        /// The click wait begins only after a 20 ms delay, so only a tap after that delay can
        /// complete the returned task.
        /// </summary>
        private Task AwaitMessageSkip(CancellationToken ct)
        {
            return Task.Delay(20, ct).OnSuccessWithTask(() => {
                return _screenButton.Click.ToFirstTask(ct);
            });
        }

        /// <summary>
        /// Small and any unlisted value use 20; Normal uses 32 and Large uses 44, both top-left;
        /// ExtraLarge uses 64, centred.
        /// </summary>
        private void SetMessageSize(FontSizeType size)
        {
            var text = _messageText;

            switch (size) {
            case FontSizeType.Small:
            default:
                text.fontSize = 20;
                text.alignment = TextAnchor.UpperLeft;
                break;

            case FontSizeType.Normal:
                text.fontSize = 32;
                text.alignment = TextAnchor.UpperLeft;
                break;

            case FontSizeType.Large:
                text.fontSize = 44;
                text.alignment = TextAnchor.UpperLeft;
                break;

            case FontSizeType.ExtraLarge:
                text.fontSize = 64;
                text.alignment = TextAnchor.MiddleCenter;
                break;
            }
        }

        /// <summary>
        /// The first call starts fading the gradation layer to full opacity and caches the task.
        /// Later calls return that same task and ignore their own duration until
        /// HideGraduationGroup clears it. Example: ShowWindowAsync asks for 0.1 s and a later actor
        /// asks for 0.2 s; only the 0.1 s fade runs.
        /// </summary>
        private Task FadeGraduationGroupAsync(float duration, CancellationToken ct)
        {
            if (_gradationTask != null) {
                return _gradationTask;
            }

            return _gradationTask = _gradationGroup.FadeAsync(1.0f, duration, ct);
        }

        /// <summary>
        /// Sets alpha to 0 at once; clearing the cached task lets the next request fade the layer
        /// in again.
        /// </summary>
        private void HideGraduationGroup()
        {
            _gradationGroup.alpha = 0;
            _gradationTask = null;
        }

        /// <summary>
        /// Fades the message window and the gradation layer in together over 0.1 s; the returned
        /// task ends when both fades have ended.
        /// </summary>
        internal Task ShowWindowAsync(CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            var duration = 0.1f;

            return Task.WhenAll(_windowGroup.FadeAsync(1.0f, duration, ct), FadeGraduationGroupAsync(duration, ct));
        }

        /// <summary>
        /// Fades only the window out, over the duration from DramaDialogModel.GetDuration; the
        /// gradation layer stays as it is.
        /// </summary>
        internal Task HideWindowAsync(DramaActionHideWindow dramaAction, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            var duration = DramaDialogModel.GetDuration(dramaAction);

            return _windowGroup.FadeAsync(0.0f, duration, ct);
        }

        internal Task AwaitShowActor(DramaActionShowActor showActor, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            // The view model decides which actor content is added and which, if any, it replaces.
            // The replaced content's objects are destroyed first, then the new content is created
            // and bound, and then the action's duration is awaited, so the step lasts for the
            // creation time plus Duration.
            DramaDialogModel.ShowActorArg r = ViewModel.ShowActor(showActor);

            if (r.Removed != null) {
                RemoveActorContent(r.Removed);
            }

            // フェードを待ってから
            return TaskHelper.StartCoroutine(AddActorContentIterator(r.Added, showActor.Alignment, ct), gameObject)
                        .OnSuccessWithTask(() => {
                            return AwaitDuration(showActor, ct);
                        });
        }

        /// <summary>
        /// Hides the actor in the view model, waits the action's duration and one frame, and then
        /// removes the actor model and destroys its objects.
        /// </summary>
        internal Task AwaitHideActor(DramaActionHideActor hideActor, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(HideActorIterator(hideActor, ct));
        }

        private IEnumerator HideActorIterator(DramaActionHideActor hideActor, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                yield break;
            }

            ViewModel.HideActor(hideActor);

            var task = AwaitDuration(hideActor, ct)
                .ThenWithTask(_ => {
                    return TaskHelper.DelayFrame(1) // バインディングが取れるまで待つ
                        .Then(_2 => {

                            DramaActorContentModel m = ViewModel.RemoveCharacterContentModel(hideActor.Alignment);
                            RemoveActorContent(m);
                        }, this);
                });

            yield return task;

            // this != null is checked again because the component may have been destroyed during
            // the wait; the gradation hides only when no whole-body actor is left and no
            // background image is set.
            if (this != null && ViewModel.GetActorCount(Belsavio.DataModels.DramaAlignmentType.Wholebody) == 0 && !_backgroundImageId.HasValue) {
                HideGraduationGroup();
            }

            // Asset disposal runs after every hide, whether or not the gradation was hidden.
            DisposeAsset();
        }

        /// <summary>
        /// Disposes the asset manager when there is one, and then forces a garbage collection.
        /// </summary>
        private void DisposeAsset()
        {
            var mgr = this.GetAssetManager();
            if (mgr != null) {
                mgr.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// The action's alignment chooses the prefab, while the parent container comes from
        /// added.Position. Tutorial and cut-in content is created at once; a regular actor first
        /// waits for the 0.2 s gradation fade, or for the fade already cached. Cut-ins use the
        /// right prefab only for RightOutside and the left prefab for every other cut-in alignment.
        /// </summary>
        private IEnumerator AddActorContentIterator(DramaActorContentModel added, DramaAlignment position, CancellationToken ct)
        {
            GameObject dramaPrefab = _actorPrefabs[0];
            GameObject tutorialPrefab = _actorPrefabs[1];
            GameObject cutInRightPrefab = _actorPrefabs[2];
            GameObject cutInLeftPrefab = _actorPrefabs[3];

            if (IsTutorial(position)) {
                var content = tutorialPrefab.Create<DramaActorTutorialContent>(GetActorContainer(added.Position));
                yield return content.SetDataContextAsync(added);
            } else if (position.GetAlignmentType() == DramaAlignmentType.Cutin) {
                GameObject cutInPrefab = position == DramaAlignment.RightOutside ? cutInRightPrefab : cutInLeftPrefab;
                var content = cutInPrefab.Create<DramaActorCutInContent>(GetActorContainer(added.Position));
                yield return content.SetDataContextAsync(added);
            } else {
                yield return FadeGraduationGroupAsync(0.2f, ct);

                var content = dramaPrefab.Create<DramaActorContent>(GetActorContainer(added.Position));
                yield return content.SetDataContextAsync(added);
            }
        }

        public static bool IsTutorial(DramaAlignment position)
        {
            return position.GetAlignmentType() == DramaAlignmentType.Tutorial;
        }

        /// <summary>
        /// Destroys every child of the container at removed.Position; null content or a missing
        /// container leaves everything as it is.
        /// </summary>
        private void RemoveActorContent(DramaActorContentModel removed)
        {
            if (removed == null) {
                return;
            }

            var parent = GetActorContainer(removed.Position);
            if (parent == null) {
                return;
            }

            foreach (Transform child in parent.transform) {
                AsyncFrameworkElement.Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// An effect without Duration completes at once and is never applied; otherwise the view
        /// model applies it and the task waits that many seconds.
        /// </summary>
        internal Task AwaitEffectActor(DramaActionEffectActor effectActor, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            if (effectActor.Duration == null) {
                return Task.CompletedTask;
            }

            ViewModel.EffectActor(effectActor);

            return AwaitDuration(effectActor, ct);
        }

        /// <summary>
        /// With no Duration nothing plays. When CanSkip is true, the task ends on the first tap or
        /// at the end of the effect, whichever comes first; the tap does not cancel the effect
        /// here.
        /// </summary>
        internal Task AwaitEffect(DramaActionEffect effect, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            if (effect.Duration == null) {
                return Task.CompletedTask;
            }

            if (effect.CanSkip ?? false) {
                return Task.WhenAny(_screenButton.Click.ToFirstTask(ct), _effectView.StartEffectAsync(effect, ct));
            }

            return _effectView.StartEffectAsync(effect, ct);
        }

        /// <summary>
        /// The image that is not current is reset to transparent, moved on top, given the filter
        /// material and faded in. After that, the old image is made transparent and the new one
        /// becomes current. The first call, with nothing current, uses the last image. An action
        /// without ImageId instead fades out every visible image. Either way the mask fades to the
        /// action's Color, or to black at half opacity.
        /// </summary>
        internal Task AwaitBackground(DramaActionBackground bg, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                return Task.CompletedTask;
            }

            RawImage backgroundImage = null;
            if (_currentBackground == null) {
                backgroundImage = _backgroundImages.Last();
            } else {
                backgroundImage = _backgroundImages.First(x => x != _currentBackground);
            }

            CanvasGroup cg = backgroundImage.GetComponent<CanvasGroup>();
            cg.alpha = 0.0f;
            backgroundImage.transform.SetAsLastSibling();

            SetBackgroundMaterial(backgroundImage, bg.Filter ?? FilterType.None);
            _backgroundImageId = bg.ImageId;

            var tasks = new List<Task>();
            if (bg.ImageId != null) {
                // The texture load is started but not awaited; only the fades and the mask colour
                // are part of the returned task.
                backgroundImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), bg.ImageId.Value).FireAndForget();
                tasks.Add(cg.FadeAsync(1, DramaDialogModel.GetDuration(bg), ct).OnSuccess(() => {
                    if (_currentBackground != null) {
                        _currentBackground.GetComponent<CanvasGroup>().alpha = 0;
                    }

                    _currentBackground = backgroundImage;
                }));
            } else {
                foreach (var img in _backgroundImages) {
                    var group = img.GetComponent<CanvasGroup>();

                    if (group.alpha != 0) {
                        tasks.Add(group.FadeAsync(0, DramaDialogModel.GetDuration(bg), ct));
                    }
                }
            }

            Color color = bg.Color != null ? bg.Color.ToUnityColor() : new Color(0, 0, 0, 0.5f);
            tasks.Add(_dramaMask.FadeColorAsync(color, DramaDialogModel.GetDuration(bg), ct));

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Grayscale and Sepia pick their materials; None and any other value set the material to
        /// null.
        /// </summary>
        private void SetBackgroundMaterial(RawImage image, FilterType type)
        {
            Material m = null;
            switch (type) {
            case FilterType.Grayscale:
                m = GrayscaleMaterial;
                break;

            case FilterType.Sepia:
                m = SepiaToneMaterial;
                break;
            }

            image.material = m;
        }
        internal Task AwaitOpenShutter(DramaActionOpenShutter action, CancellationToken ct)
        {
            return _shutterView.OpenShutterAsync(action, ct);
        }

        internal Task AwaitCloseShutter(DramaActionCloseShutter action, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(CloseShutterIterator(action, ct));
        }

        /// <summary>
        /// After the shutter closes, the gradation is hidden and the assets are disposed; if the
        /// component was destroyed while the shutter closed, a TaskCanceledException is thrown
        /// instead.
        /// </summary>
        internal IEnumerator CloseShutterIterator(DramaActionCloseShutter action, CancellationToken ct)
        {
            yield return _shutterView.CloseShutterAsync(action, ct);

            if (this == null) {
                throw new System.Threading.Tasks.TaskCanceledException();
            }

            HideGraduationGroup();
            DisposeAsset();
        }

        internal Task AwaitTelop(DramaActionTelop action, CancellationToken ct)
        {
            return _telopView.AwaitExit(action, ct);
        }

        /// <summary>
        /// Creates an animation model for the action, adds it to the layer chosen by Layer and
        /// waits the action's duration; the animation stays until a hide action removes it.
        /// </summary>
        internal Task AwaitShowAnimation(DramaActionShowAnimation dramaAction, CancellationToken ct)
        {
            var duration = DramaDialogModel.GetDuration(dramaAction);

            var model = new DramaAnimationContentModel(dramaAction, duration);

            return ShowImageContentAsync(duration, dramaAction.Layer, model, ct);
        }

        /// <summary>
        /// A layer below zero goes to the lower inventory. Null counts as 0 and, like any value of
        /// 0 or more, goes to the upper one. Example: Layer -1 is lower and Layer 2 is upper. The
        /// returned task is only the delay.
        /// </summary>
        private Task ShowImageContentAsync(float duration, int? layer, DramaImageContentModelBase model, CancellationToken ct)
        {
            var isLower = (layer ?? 0) < 0;

            if (isLower) {
                _lowerImageModels.Add(model);
            } else {
                _upperImageModels.Add(model);
            }

            return TaskHelper.Delay(duration, this, ct);
        }

        /// <summary>
        /// Looks the animation up by its id in the lower inventory first, then in the upper. An
        /// unknown id completes at once; otherwise the trigger is sent and the action's duration is
        /// awaited.
        /// </summary>
        internal Task AwaitChangeAnimation(DramaActionChangeAnimation dramaAction, CancellationToken ct)
        {
            var id = new Identity(DramaAnimationContentModel.AsId(dramaAction.AnimationId));
            var animationContent = _lowerImageModels.GetItem(id) ?? _upperImageModels.GetItem(id);

            if (animationContent == null) {
                return Task.CompletedTask;
            }

            ((DramaAnimationContentModel)animationContent).ChangeAnimation(dramaAction.Trigger);

            var duration = DramaDialogModel.GetDuration(dramaAction);

            return TaskHelper.Delay(duration, this, ct);
        }

        internal Task AwaitHideAnimation(DramaActionHideAnimation dramaAction, CancellationToken ct)
        {
            var id = new Identity(DramaAnimationContentModel.AsId(dramaAction.AnimationId));
            var duration = DramaDialogModel.GetDuration(dramaAction);

            return HideImageContentAsync(id, duration);
        }

        /// <summary>
        /// Once the content's hide over duration finishes, its id is removed from both inventories,
        /// since either one may hold it. An id found in neither completes at once. Animations and
        /// banners both end here.
        /// </summary>
        private Task HideImageContentAsync(Identity id, float duration)
        {
            var animationContent = _lowerImageModels.GetItem(id) ?? _upperImageModels.GetItem(id);

            if (animationContent == null) {
                return Task.CompletedTask;
            }

            return animationContent.HideAsync(duration).Then(_ => {
                _lowerImageModels.Remove(id);
                _upperImageModels.Remove(id);
            });
        }

        /// <summary>
        /// The result is the selected item's DestinationLabel, which DramaPlayer matches against
        /// Label to pick the next libretto.
        /// </summary>
        internal Task<string> AwaitSelection(DramaActionSelection selection, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<string>((setResult) => {
                return AwaitSelectionIterator(setResult, selection, ct);
            });
        }

        /// <summary>
        /// Fills and shows the list, waits for the first item click, marks the other items as not
        /// selected and awaits the selected item's animation. Only then does it report the label
        /// and hide the list again. Cancellation at any wait ends the iterator before setResult and
        /// leaves the list as it is.
        /// </summary>
        private IEnumerator AwaitSelectionIterator(Action<string> setResult, DramaActionSelection selection, CancellationToken ct)
        {
            if (this == null || ct.IsCancellationRequested) {
                yield break;
            }

            var contentModels = selection.SelectionItems.Select(x => new DramaSelectionContentModel(x)).ToArray();
            _selectionListView.DataContext = contentModels;

            CanvasGroup cg = _selectionListView.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
            cg.blocksRaycasts = true;

            Task<DramaSelectionContentModel> selectionTask = _selectionListView.ItemClicked
                                                                  .ToFirstTask(ct)
                                                                  .OnSuccess(arg => { var r = (DramaSelectionContentModel)arg.EventArgs.Item; return r; });
            yield return selectionTask;

            if (ct.IsCancellationRequested) {
                yield break;
            }

            DramaSelectionContentModel selectedItem = selectionTask.Result;
            DramaSelectionContentModel[] nonSelectedItems = contentModels.Where(x => x != selectedItem).ToArray();

            foreach (var item in nonSelectedItems) {
                item.SetNonSelectedItem(true);
            }

            yield return selectedItem.SetSelectedItemAsync();

            if (ct.IsCancellationRequested) {
                yield break;
            }

            setResult(selectedItem.DestinationLabel);

            _selectionListView.DataContext = null;
            cg.alpha = 0f;
            cg.blocksRaycasts = false;
        }

        /// <summary>
        /// Waits the action's Duration in seconds, or DramaDialogModel.DefaultDuration when it has
        /// none.
        /// </summary>
        public static Task AwaitDuration(DramaAction dramaAction, CancellationToken ct)
        {
            return AwaitSeconds(dramaAction.Duration, ct);
        }

        /// <summary>
        /// Seconds become whole milliseconds by truncation: 1.5 gives 1500, and 0.0019 gives 1.
        /// </summary>
        public static Task AwaitSeconds(double? sec, CancellationToken ct)
        {
            int ms = (int)((sec ?? DramaDialogModel.DefaultDuration) * 1000); // doubleの誤差をこれで一応丸めることにする
            return Task.Delay(ms, ct);
        }

        /// <summary>
        /// The review task starts before the URL opens, and the step ends when that task ends.
        /// </summary>
        internal Task AwaitReviewApplication(DramaActionReviewApplication dramaAction)
        {
            Task task = ViewModel.ReviewApplicationAsync();

            Application.OpenURL(ViewModel.ReviewUrl);

            return task;
        }

        internal Task AwaitPlayMovie(DramaActionPlayMovie dramaAction, Func<float> getMovieVolume, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(PlayMovieIterator(dramaAction, getMovieVolume, ct));
        }

        /// <summary>
        /// Waits 20 ms, hides the object found at Master/Dialog, shows the movie dialog and waits
        /// for it to close. The finally block runs when the iterator finishes or is disposed: it
        /// disposes the movie dialog handle and shows the hidden object again. The local gameObject
        /// hides the component's own gameObject property in this method.
        /// </summary>
        private IEnumerator PlayMovieIterator(DramaActionPlayMovie dramaAction, Func<float> getMovieVolume, CancellationToken ct)
        {
            GameObject gameObject = null;
            IDisposable r = null;

            try {
                yield return Task.Delay(20);

                if (ct.IsCancellationRequested) {
                    yield break;
                }

                gameObject = GameObject.Find("Master/Dialog");
                if (gameObject != null) {
                    gameObject.gameObject.SetActive(false); // ダイアログを非表示にする
                }

                var model = new Belsavio.Pages.Startup.MoviePlayerDialogModel(dramaAction.MovieName, getMovieVolume);
                r = this.ShowDialog(model);
                yield return model.CloseCancellableTask; // ムービーの再生終了を待つ
            } finally {
                if (r != null) {
                    r.Dispose();
                }
                if (gameObject != null) {
                    gameObject.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Shows both the skip and log buttons and completes at once, so a drama that started
        /// without skipping can allow it later.
        /// </summary>
        internal Task AwaitShowSkipButton(DramaActionShowSkipButton dramaAction, CancellationToken ct)
        {
            ShowSkipButton(true);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Banners use the same layered inventories and delay as animations.
        /// </summary>
        internal Task AwaitShowBanner(DramaActionShowBanner dramaAction, CancellationToken ct)
        {
            var duration = DramaDialogModel.GetDuration(dramaAction);

            var model = new DramaBannerContentModel(dramaAction, duration);

            return ShowImageContentAsync(duration, dramaAction.Layer, model, ct);
        }

        internal Task AwaitHideBanner(DramaActionHideBanner dramaAction, CancellationToken ct)
        {
            var id = new Identity(DramaBannerContentModel.AsId(dramaAction.BannerName));
            var duration = DramaDialogModel.GetDuration(dramaAction);

            return HideImageContentAsync(id, duration);
        }

        internal Task AwaitShowShopItemDialog(DramaActionShowShopItemDialog action, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(ShowShopItemDialogIterator(action, ct), ct);
        }

        /// <summary>
        /// Sets up the shop model with the action's SKU group id, then starts fading the whole
        /// dialog out over 0.2 s without waiting for the fade.
        /// </summary>
        private IEnumerator ShowShopItemDialogIterator(DramaActionShowShopItemDialog action, CancellationToken ct)
        {
            ChargeCoinShopRecommendItemDialogModel model = new ChargeCoinShopRecommendItemDialogModel();
            PaymentController paymentController = null;
            ILoading loadingAsset = null;
            yield return model.SetupAsync(paymentController, action.SkuGroupMasterId, ct);

            FadeDramaDialogAsync(0.0f, 0.2f, ct).FireAndForget();
        }

        /// <summary>
        /// Fades the root group to alpha. When the fade succeeds, raycasts are blocked only when
        /// alpha is not 0, so a fully faded dialog lets taps pass through.
        /// </summary>
        private Task FadeDramaDialogAsync(float alpha, float duration, CancellationToken ct)
        {
            return _rootCanvasGroup.FadeAsync(alpha, duration, ct).OnSuccess(() => {
                bool blocksRaycasts = alpha != 0.0f;
                _rootCanvasGroup.blocksRaycasts = blocksRaycasts;
                return blocksRaycasts;
            });
        }
        #endregion Methods (Actions)

        /// <summary>
        /// Shows the movie on this dialog's group; its close task ends when it closes, and
        /// disposing closes it.
        /// </summary>
        private IDisposable ShowDialog(Belsavio.Pages.Startup.MoviePlayerDialogModel model)
        {
            var cts = new CancellationTokenSource();
            model.CloseCancellableTask = Group.ShowAsync(model, cts.Token);
            return Disposable.Create(cts.Cancel);
        }
    }

    /// <summary>
    /// Plays the librettos of a drama on its dialog: each libretto's actions in order, then its
    /// talk, then its selection; then the libretto the selection leads to, else the next one.
    /// The skip button ends the play; an unknown label ends it too.
    /// </summary>
    public class DramaPlayer
    {
        private readonly DramaDialog _dialog;
        private readonly DramaMaskView _mask;

        public DramaPlayer(DramaDialog dialog, DramaMaskView mask)
        {
            _dialog = dialog;
            _mask = mask;
        }

        /// <summary>
        /// The two tokens are linked and a skip click cancels the link, so a skip, ct or
        /// navigationToken each stop the play. Example: with librettos A, B, C and no selection, A
        /// leads to B and then C; then index 3 gives null and the loop ends. A selection label that
        /// matches no Label also gives null.
        /// </summary>
        public async Task PlayAsync(DramaLibretto[] librettos, Func<float> getMovieVolume, bool isVoiceEnabled, CancellationToken ct, CancellationToken navigationToken)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct, navigationToken))
            using (_dialog.SkipButtonClick.Subscribe(_ => cts.Cancel()))
            {
                var libretto = librettos.FirstOrDefault();
                while (libretto != null && !cts.IsCancellationRequested)
                {
                    var actions = libretto.Actions ?? new DramaAction[0];
                    // Selection actions are held back so that the choice comes after the talk,
                    // wherever it sits in the list; all other actions are awaited one after
                    // another.
                    foreach (var action in actions.Where(x => !(x is DramaActionSelection)))
                    {
                        if (cts.IsCancellationRequested)
                            return;
                        await PlayActionAsync(action, getMovieVolume, navigationToken, cts.Token);
                    }
                    if (libretto.TalkActor != null)
                        await _dialog.AwaitTalk(libretto.TalkActor, isVoiceEnabled, cts.Token);

                    // Only the last selection counts when a libretto holds several.
                    var selection = actions.OfType<DramaActionSelection>().LastOrDefault();
                    var selected = selection == null ? null : await _dialog.AwaitSelection(selection, cts.Token);

                    libretto = selected != null
                        ? librettos.FirstOrDefault(x => x.Label == selected)
                        : librettos.ElementAtOrDefault(Array.IndexOf(librettos, libretto) + 1);
                }
            }
        }

        /// <summary>
        /// Each action type maps to one dialog or mask call. Arrows go to the mask with the
        /// dialog's parent transform and also get navigationToken. A type not listed only waits its
        /// Duration, or the default duration.
        /// </summary>
        private Task PlayActionAsync(DramaAction action, Func<float> getMovieVolume, CancellationToken navigationToken, CancellationToken ct)
        {
            switch (action)
            {
                case DramaActionShowActor a: return _dialog.AwaitShowActor(a, ct);
                case DramaActionHideActor a: return _dialog.AwaitHideActor(a, ct);
                case DramaActionEffectActor a: return _dialog.AwaitEffectActor(a, ct);
                case DramaActionEffect a: return _dialog.AwaitEffect(a, ct);
                case DramaActionBackground a: return _dialog.AwaitBackground(a, ct);
                case DramaActionHideWindow a: return _dialog.HideWindowAsync(a, ct);
                case DramaActionOpenShutter a: return _dialog.AwaitOpenShutter(a, ct);
                case DramaActionCloseShutter a: return _dialog.AwaitCloseShutter(a, ct);
                case DramaActionTelop a: return _dialog.AwaitTelop(a, ct);
                case DramaActionShowAnimation a: return _dialog.AwaitShowAnimation(a, ct);
                case DramaActionChangeAnimation a: return _dialog.AwaitChangeAnimation(a, ct);
                case DramaActionHideAnimation a: return _dialog.AwaitHideAnimation(a, ct);
                case DramaActionReviewApplication a: return _dialog.AwaitReviewApplication(a);
                case DramaActionPlayMovie a: return _dialog.AwaitPlayMovie(a, getMovieVolume, ct);
                case DramaActionShowSkipButton a: return _dialog.AwaitShowSkipButton(a, ct);
                case DramaActionShowBanner a: return _dialog.AwaitShowBanner(a, ct);
                case DramaActionHideBanner a: return _dialog.AwaitHideBanner(a, ct);
                case DramaActionShowShopItemDialog a: return _dialog.AwaitShowShopItemDialog(a, ct);
                case DramaActionShowArrow a: return _mask.AwaitShowArrow(a, _dialog.transform.parent, ct, navigationToken);
                case DramaActionHideArrow a: return _mask.AwaitHideArrow(a, ct);
                default: return DramaDialog.AwaitDuration(action, ct);
            }
        }
    }
}
