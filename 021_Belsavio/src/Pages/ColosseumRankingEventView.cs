/*
 * Displays a two-world colosseum ranking event: status text, world names and points, a slider, and
 * win, thunder and spark animations. Binding a view model in SetBindingThis opens a progress
 * channel from it and runs it on the navigation token. UpdateProgress messages go to
 * OnProgressAsync, and ErrorRaised messages go to the data bag's ExceptionHandler. The first
 * update sets values directly, and later ones animate points and the slider over three seconds.
 * The group starts hidden, is shown by any non-finished status, and is hidden again on Finished or
 * when the view is disabled.
 */
using Belsavio.DataModels;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TaskInteraction;
using Belsavio.Pages.ColosseumRankingEvent.Progress;
using GeneratedCommon.Tasks;
using I2.Loc;
using NumberExtensions = WelneLio.NumberExtensions;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using System.Collections;
using System.Globalization;
using System;
using Belsavio.Controls;

namespace Belsavio.Pages
{
    [DataContextType(typeof(ColosseumRankingEventViewModel))]
    public class ColosseumRankingEventView : CommonView, IDataContextType, Dialog.IDialogUser
    {
        /// <summary>
        /// The value is in seconds and is converted to 3000 milliseconds for the point and slider
        /// animations.
        /// </summary>
        private const float UpdateDuration = 3f;

        /// <summary>
        /// The same trigger name fires the thunder, win and gauge spark animators.
        /// </summary>
        private const string AnimatorTriggerName = "Show";

        [SerializeField]
        private GameObject _groupGameObject;

        [SerializeField]
        private Text _statusText;

        /// <summary>
        /// Index i shows progress entry i. The view model sorts the home world's entry first when
        /// it is present.
        /// </summary>
        [SerializeField]
        private List<Text> _worldNameText; 

        [SerializeField]
        private List<Text> _worldPointTexts;

        [SerializeField]
        private Slider _pointSlider;

        [SerializeField]
        private CommonButton _infoButton;

        [SerializeField]
        private List<Animator> _thunderAnimators;

        [SerializeField]
        private List<Animator> _winAnimators;

        [SerializeField]
        private Animator _gaugeSparkAnimator;

        Type IDataContextType.DataContextType => typeof(ColosseumRankingEventViewModel);

        public new ColosseumRankingEventViewModel ViewModel => (ColosseumRankingEventViewModel)DataContext;

        private void OnStart()
        {
            // Rebinds whenever the data context changes. The check below also binds a context that
            // was already set before start.
            DataContextChanged
                .Subscribe(dc => 
                {
                    if (ViewModel == null)
                    {
                        return;
                    }
                    SetBindingThis(ViewModel);
                });
             base.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ColosseumRankingEventViewModel.Outline):
                            break;
                        default:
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
            // Hidden before start, so nothing shows until a progress update reports a non-finished
            // status.
            _groupGameObject.gameObject.SetActive(false);
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(ColosseumRankingEventViewModel value)
        {
            // Each call creates and starts a new channel run. The info button subscription goes
            // into DataContextDisposables.
            var channel = value.CreateChannel();
            var listener = new Listener<IColosseumRankingEventProgress>();
            listener.SetAsyncHandler<UpdateProgress>(OnProgressAsync);
            // The error handler runs as a coroutine, so its yielded handling can be awaited.
            listener.SetAsyncHandler<ErrorRaised>(arg => this.StartTask(OnErrorRaised(arg)));
            channel.AddManualListener(listener);
            channel.ExecuteAsync(this.GetNavigationToken()).FireAndForget();

            DataContextDisposables.Add(_infoButton.Click.Subscribe(() => 
            {
                // value.Outline is read at click time, so the dialog gets whatever outline the
                // view model has loaded by then.
                TaskHelper.StartCoroutine(ShowColosseumRankingEventDetailDialogIterator(value.Outline)).FireAndForget();
            }));
        }

        private void UpdateEventStatus(ColosseumRankingEventStatus status, bool isCompleted)
        {
            // Finished hides the whole group and skips the status text.
            if (status == ColosseumRankingEventStatus.Finished)
            {
                _groupGameObject.gameObject.SetActive(false);
                return;
            }
            if (!_groupGameObject.activeSelf)
            {
                _groupGameObject.gameObject.SetActive(true);
            }
            switch (status)
            {
                case ColosseumRankingEventStatus.InPreparation:
                    _statusText.text = ScriptLocalization.TermDefinition_EventContent.InPreparation;
                    break;
                case ColosseumRankingEventStatus.InProgress:
                    _statusText.text = ScriptLocalization.TermDefinition_EventContent.InProgress;
                    break;
                case ColosseumRankingEventStatus.ResultDisplay:
                    // During result display, completion chooses between the finished and
                    // in-processing labels.
                    if (isCompleted)
                    {
                        _statusText.text = ScriptLocalization.TermDefinition_EventContent.Finished;
                    }
                    else
                    {
                        _statusText.text = ScriptLocalization.TermDefinition_EventContent.InProcessing;
                    }
                    break;
                case ColosseumRankingEventStatus.Finished:
                default:
                    break;
            }
        }

        private IEnumerator OnErrorRaised(ErrorRaised arg)
        {
            var handler = this.GetDataBagValue<ExceptionHandler>();
            yield return handler.Handle(arg.Exception);
        }

        private IEnumerator ShowColosseumRankingEventDetailDialogIterator(ColosseumRankingEventOutline outline)
        {
            var model = new ColosseumRankingEventDetailDialogModel(outline);
            yield return Dialog.DialogExtensions.GetDialogGroup(this).ShowModalDialogAsync(model, this.GetNavigationToken());
        }

        private Task OnProgressAsync(UpdateProgress arg)
        {
            UpdateEventStatus(arg.Status, arg.IsCompleted);
            UpdateAnimation(arg.Status, arg.IsFirst);
            // The first update writes names, points and the slider directly. Later updates leave
            // names as they are and animate points and the slider.
            if (arg.IsFirst)
            {
                // Two entries are read, so Progress must hold at least two worlds or the indexing
                // throws.
                for (int i = 0; i < 2; i++)
                {
                    _worldNameText[i].text = TermExtensions.GetHomeWorldName(arg.Progress[i].WorldId);
                    SetPoint(_worldPointTexts[i], arg.Progress[i].Point);
                }

                _pointSlider.value = arg.SliderValue;
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    UpdatePoint(_worldPointTexts[i], arg.Progress[i].Point);
                }

                UpdateSlider(arg.SliderValue);
            }
            if (arg.IsCompleted)
            {
                var point1 = arg.Progress[0].Point;
                var point2 = arg.Progress[1].Point;
                // The world with more points fires its win animator. A tie, such as 500 against
                // 500, fires both.
                if (point1 > point2)
                {
                    _winAnimators[0].SetTrigger(AnimatorTriggerName);
                }
                else if(point1 < point2)
                {
                    _winAnimators[1].SetTrigger(AnimatorTriggerName);
                }
                else
                {
                    _winAnimators[0].SetTrigger(AnimatorTriggerName);
                    _winAnimators[1].SetTrigger(AnimatorTriggerName);
                }
            }
            // All UI work here is synchronous, so the handler completes at once while the
            // animations run on their own.
            return Task.CompletedTask;
        }

        private void UpdateSlider(float to)
        {
            var from = _pointSlider.value;
            // Exact equality skips the animation when the slider already sits at the target.
            if (from == to)
            {
                return;
            }

            // Eases in over 3000 ms from the current slider value. Each tick writes anim.Value
            // unless the slider has been destroyed.
            var anim = new FloatAnimation
            {
                Duration = new Duration((int)(UpdateDuration * 1000)),
                From = from,
                To = to,
                EasingFunction = new CubicEase { Mode = EasingMode.EaseIn }
            };
            anim.StartAsync(() => 
            {
                if (_pointSlider != null)
                {
                    _pointSlider.value = anim.Value;
                }
            }).FireAndForget();
        }

        private void UpdatePoint(Text text, int to)
        {
            // Trimming the pt suffix and allowing thousands separators turns the text written by
            // SetPoint back into a number. If parsing fails, TryParse leaves from at 0, so the
            // count starts from zero.
            int.TryParse(text.text.TrimEnd(new[] {'p','t' }), NumberStyles.AllowThousands, null, out int from);
            if (from == to)
            {
                return;
            }

            var anim = new IntegerAnimation
            {
                Duration = new Duration((int)(UpdateDuration * 1000)),
                From = from,
                To = to,
                EasingFunction = new CubicEase { Mode = EasingMode.EaseIn }
            };

            anim.StartAsync(() =>
            {
                // The Unity null check skips ticks that arrive after the Text has been destroyed.
                if (text != null)
                {
                    SetPoint(text, anim.Value);
                }
            }).FireAndForget();
        }

        
        private void UpdateAnimation(ColosseumRankingEventStatus status, bool isFirst)
        {
            switch (status)
            {
                case ColosseumRankingEventStatus.InPreparation:
                    break;
                case ColosseumRankingEventStatus.InProgress:
                    // Thunder and spark effects play only on in-progress updates after the first
                    // one.
                    if (!isFirst)
                    {
                        foreach (var anim in _thunderAnimators)
                        {
                            anim.SetTrigger(AnimatorTriggerName);
                        }
                        _gaugeSparkAnimator.SetTrigger(AnimatorTriggerName);
                    }
                    break;
                case ColosseumRankingEventStatus.ResultDisplay:
                    break;
                case ColosseumRankingEventStatus.Finished:
                    break;
                default:
                    break;
            }
        }

        private void SetPoint(Text text, int point)
        {
            // The pt suffix added here is the one UpdatePoint trims when reading the value back.
            text.text = $"{point.ToSeparateString()}pt";
        }

        protected override void OnDisableInternal()
        {
            base.OnDisableInternal();
            // Hiding on disable means the group stays hidden after re-enabling until the next
            // progress update shows it.
            _groupGameObject.gameObject.SetActive(false);
        }
    }
}
