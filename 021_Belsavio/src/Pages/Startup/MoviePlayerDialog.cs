/*
 * Plays a named movie in a dialog and closes the dialog when playback ends. The model carries the
 * movie name, movie volume and display flags, and reads the BGM volume live from the options. When
 * the dialog gets its model, SetBindingThis sets the background transparency, turns the skip
 * button and starts Play. Play mutes BGM, keeps the screen awake, runs PlayIterator as a coroutine
 * and restores both afterwards. PlayIterator resolves a file path through the asset manager, shows
 * a landscape warning when horizontal, then uses the CRI Mana player for ".usm" paths and the
 * handheld full-screen player otherwise.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using CriMana;
using GeneratedCommon.Tasks;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.Audio;

namespace Belsavio.Pages.Startup
{
    public class MoviePlayerDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Kept so that BgmVolume reflects the option value at the moment it is read, not at
        /// construction.
        /// </summary>
        private OptionModel _optionModel;

        public MoviePlayerDialogModel(OptionModel optionModel, string movieName, float volume, bool isHorizontal = false, bool isTransparent = false, bool showLoading = false)
        {
            _optionModel = optionModel;
            MovieName = movieName;
            MovieVolume = volume;
            IsHorizontal = isHorizontal;
            IsTransparent = isTransparent;
            ShowLoading = showLoading;
        }

        public string MovieName
        {
            get; private set;
        }

        public float MovieVolume
        {
            get; internal set;
        }

        public bool IsHorizontal
        {
            get; private set;
        }

        public bool IsTransparent
        {
            get; internal set;
        }

        public bool ShowLoading
        {
            get; internal set;
        }

        /// <summary>
        /// Read both when binding and when Play restores the BGM, so a change made to the options
        /// during playback is the value that gets restored.
        /// </summary>
        public float BgmVolume
        {
            get { return _optionModel.BgmVolume; }
        }

        /// <summary>
        /// A drama's movie at the volume it reads when the movie starts, with the game's options.
        /// </summary>
        public MoviePlayerDialogModel(string movieName, Func<float> getMovieVolume)
            : this(MainScene.Current.DialogModelFactory.OptionModel, movieName, getMovieVolume())
        {
        }

        /// <summary>
        /// Ends when the dialog showing this model closes.
        /// </summary>
        public Task CloseCancellableTask { get; internal set; }

        /// <summary>
        /// A movie at the volume of the game's options.
        /// </summary>
        public MoviePlayerDialogModel(string movieName)
            : this(movieName, () => MainScene.Current.DialogModelFactory.QuestModel.MovieVolume)
        {
        }
    }

    [DataContextType(typeof(MoviePlayerDialogModel))]
    public class MoviePlayerDialog : DialogBase, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private CriManaMovieControllerForUI _movieController;
        [SerializeField]
        private Image _backgroundImage;
        [SerializeField]
        private CanvasGroup _warningCanvasGroup;
        [SerializeField]
        private Text _warningText;
        [SerializeField]
        private CommonButton _skipButton;

        /// <summary>
        /// Fallback for OnDestroyInternal when no model is bound; it is overwritten from the model
        /// on each binding.
        /// </summary>
        private float _bgmVolume = 1f;
        /// <summary>
        /// Completion signal for ".usm" playback: Update sets a result at PlayEnd, and the
        /// cancellation token cancels it. The Try methods make any later signal harmless.
        /// </summary>
        private TaskCompletionSource<object> _tcs =new TaskCompletionSource<object>();

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(MoviePlayerDialogModel);
            }
        }

        public MoviePlayerDialogModel ViewModel
        {
            get
            {
                return (MoviePlayerDialogModel)DataContext;
            }
        }

        /// <summary>
        /// Both the change subscription and the direct call below run SetBindingThis, and each run
        /// starts its own playback and close.
        /// </summary>
        private void OnStart()
        {
            // data context bind.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });

            // アプリケーション側からのプロパティ変更を取得. ソースに有るパラメータが変更されたら.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "MovieName":
                        break;
                    case "BackgroundColor":
                        break;
                    case "IsHorizontal":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            _warningText.text = I2.Loc.ScriptLocalization.TermDefinition_MoviePlayerDialog.PlaybackMovieInLandscapeMode;
        }

        protected override void OnDestroyInternal()
        {
            base.OnDestroyInternal();
            // Play mutes BGM and restores it only in its continuation, so a dialog destroyed
            // mid-playback would leave BGM at 0. A zero volume here is taken as that case and
            // restored from the model, or from the last bound value when no model remains.
            if (AudioCategories.Bgm.Volume == 0)
            {
                AudioCategories.Bgm.Volume = ViewModel != null ? ViewModel.BgmVolume : _bgmVolume;
            }
        }

        private void SetBindingThis(MoviePlayerDialogModel value)
        {
            _bgmVolume = value.BgmVolume;
            // Keeps the image's color and changes only its alpha: 0 when transparent, 1 otherwise.
            _backgroundImage.color = new Color(_backgroundImage.color.r, _backgroundImage.color.g, _backgroundImage.color.b, value.IsTransparent ? 0 : 1);

            RotateUI(value.IsHorizontal);

            // Close runs once Play's task finishes, whether it completed, faulted or was canceled.
            Play(value, NavigationToken).Then(_ => Close()).FireAndForget();
        }

        private void Update()
        {
            // Polled every frame. isActiveAndEnabled holds only after UsmPlayIterator activates
            // the controller, so the handheld path never signals here.
            if (_movieController.isActiveAndEnabled && _movieController.player.status == Player.Status.PlayEnd)
            {
                _tcs.TrySetResult(null);
            }
        }

        public Task Play(MoviePlayerDialogModel vm, CancellationToken ct)
        {
            // NeverSleep keeps the device from dimming or sleeping while the movie plays.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            AudioCategories.Bgm.Volume = 0;

            return TaskHelper.StartCoroutine(PlayIterator(vm.MovieName, vm.ShowLoading, ct), gameObject)
                .Then(t =>
                {
                    // Restores audio and sleep before checking the outcome, so a faulted or
                    // canceled playback still gets BGM back. It then rethrows so the caller sees
                    // the same result.
                    AudioCategories.Bgm.Volume = vm.BgmVolume;
                    Screen.sleepTimeout = SleepTimeout.SystemSetting;
                    if (t.Exception != null)
                    {
                        throw t.Exception;
                    }
                    if (t.IsCanceled)
                    {
                        throw new TaskCanceledException();
                    }
                });
        }

        private IEnumerator ShowHorizontalWarningIterator(CancellationToken ct)
        {
            // Fades the warning in over 0.5 s, holds it for 1.5 s and fades it out over 0.5 s, 2.5
            // s in all. Cancellation after the hold skips the fade-out.
            yield return _warningCanvasGroup.FadeAsync(1, .5f, ct);
            yield return Task.Delay(1500, ct);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }
            yield return _warningCanvasGroup.FadeAsync(0, .5f, ct);
        }

        private IEnumerator PlayIterator(string movieName, bool showLoading, CancellationToken ct)
        {
            var assetManager = this.GetAssetManager();
            // Without an asset manager nothing plays, and Play completes normally.
            if (assetManager == null)
                yield break;

            assetManager.Dispose();
            System.GC.Collect();

            var assetTask = assetManager.GetMoviePath(movieName);
            if (!showLoading)
            {
                yield return assetTask;
            }
            else
            {
                // With showLoading, the same lookup runs under the ILoading overlay from the data
                // bag. The lambda ignores its own token and returns the task already started.
                yield return this.GetDataBagValue<ILoading>()
                    .LoadingOn(ct2 => assetTask, ct);
            }

            if (ct.IsCancellationRequested)
            {
                yield break;
            }
            var path = assetTask.Result;
            // An empty or missing path ends the coroutine quietly, so the dialog closes without
            // playing anything.
            if (string.IsNullOrEmpty(path))
            {
                yield break;
            }

            if (ViewModel.IsHorizontal)
            {
                yield return ShowHorizontalWarningIterator(ct);
            }

            // The dialog may be destroyed during the lookup or the warning, and Unity's null check
            // catches that before playback starts.
            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            // Chooses the player by substring; for example, "intro.usm" goes to the CRI Mana
            // controller and "intro.mp4" to the handheld full-screen player.
            if (path.Contains(".usm"))
            {
                yield return UsmPlayIterator(path,ct);
            }
            else
            {
                yield return MoviePlayIterator(path, ViewModel.IsHorizontal);
            }
            GC.Collect();
        }

        private IEnumerator MoviePlayIterator(string movieName, bool isHorizontal)
        {
            // Rotates the screen for horizontal movies and waits two frame ends before and after
            // the native call. Orientation is set back to portrait afterwards, whatever
            // isHorizontal was.
            Screen.orientation = isHorizontal ? ScreenOrientation.LandscapeRight : ScreenOrientation.Portrait;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Minimal, FullScreenMovieScalingMode.AspectFit);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            Screen.orientation = ScreenOrientation.Portrait;
        }

        private IEnumerator UsmPlayIterator(string moviePath, CancellationToken ct)
        {
            // Cancellation cancels the shared completion source, which ends the wait below.
            ct.Register(() =>
            {
                _tcs.TrySetCanceled();
            });
            _movieController.gameObject.SetActive(true);

            // One frame passes after activation before the player is configured, and the dialog
            // may be destroyed during that frame.
            yield return null;

            if (this == null)
                yield break;

            _movieController.player.SetVolume(ViewModel.MovieVolume);
            _movieController.player.SetFile(
                null,
                moviePath,
                Player.SetMode.New);
            _movieController.player.Start();

            // The skip task finishes on the first click; its success stops the player, and the
            // same click also ends the wait below.
            var btnTask = _skipButton.Click.ToFirstTask(ct, false);
            _skipButton.gameObject.SetActive(true);
            btnTask.OnSuccess(() =>
            {
                Stop();
            }).FireAndForget();

            // Ends on whichever comes first: a skip click, PlayEnd seen by Update, or
            // cancellation.
            yield return Task.WhenAny(btnTask, _tcs.Task);
            if (this != null)
            {
                // The skip button is hidden only if the dialog still exists.
                _skipButton.gameObject.SetActive(false);
            }
        }

        public void Stop()
        {
            _movieController.player.Stop();
        }

        private void RotateUI(bool isHorizontal)
        {
            var rect = _skipButton.GetComponent<RectTransform>();
            // When horizontal, the skip button is turned 90 degrees and anchored to the top-left
            // corner; otherwise it stays upright at the top-right. Either way it sits exactly on
            // its anchor.
            rect.localEulerAngles = isHorizontal ? new Vector3(0, 0, 90) : Vector3.zero;
            rect.anchorMin = isHorizontal ? new Vector2(0, 1) : new Vector2(1, 1);
            rect.anchorMax = isHorizontal ? new Vector2(0, 1) : new Vector2(1, 1);
            rect.anchoredPosition = new Vector2(0, 0);
        }

        /// <summary>
        /// Plays the movie of that name at that volume (turned if horizontal) in a player of its own on the dialog
        /// group, beside this one, then closes this one. The player gives the BGM back as it ends.
        /// </summary>
        public IEnumerator PlayMovieIterator(string movieName, float movieVolume, AudioPlayer audio, TaskNavigation.Navigatables.Dialogs.DialogGroup dialogGroup, CancellationToken ct, bool isHorizontal)
        {
            var model = MainScene.Current.DialogModelFactory.CreateMoviePlayer(movieName, movieVolume, isHorizontal, false, false);
            yield return dialogGroup.ShowDialogAsync(model, ct);
            Close();
        }

        private void RotateScreen(bool isHorizontal)
        {
            var rect = _movieController.GetComponent<RectTransform>();
            if (isHorizontal)
            {
                var res = this.GetDataBagValue<IScreenSetting>();
                rect.sizeDelta = new Vector2(0.5625f * res.ScreenSize.x, res.ScreenSize.x);
                rect.localEulerAngles = new Vector3(0, 0, -90);
            }
            else
            {
                rect.sizeDelta = new Vector2(720, 1280);
                rect.localEulerAngles = Vector3.zero;
            }
        }
    }
}
