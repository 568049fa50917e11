/*
 * Runs the startup hero choice as a task. AwaitItemClick starts the background music, binds the
 * view model so each hero slot receives its content model, and drives a coroutine. The coroutine
 * staggers the slots in, waits for a slot click, opens the detail view and loops until the player
 * confirms, then fades the other slots out and returns the chosen result. The
 * _animationCanvasGroup list is indexed by slot, and its sibling order decides which slot draws on
 * top, so many animation steps reorder it before fading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.Support.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Startup
{
    [DataContextType(typeof(StartupHeroSelectionViewModel))]
    public class StartupHeroSelectionView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        public StartupHeroSelectionView()
        {
        }

        [SerializeField]
        private CanvasGroup _heroCanvasGroup;
        [SerializeField]
        private List<StartupHeroSelectionContent> _heroContents;
        [SerializeField]
        private List<CanvasGroup> _animationCanvasGroup;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Text _noteText;
        [SerializeField]
        private StartupHeroSelectionDetailView _detailView;

        public const SoundEffectNames HeroSelectionSe = SoundEffectNames.HeroSelection;

        Type IDataContextType.DataContextType
        {
            get { return typeof(StartupHeroSelectionViewModel); }
        }

        public StartupHeroSelectionViewModel ViewModel
        {
            get { return (StartupHeroSelectionViewModel)DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // A new content array rebinds the slots.
                    case "ContentModels":
                        SetBindingThis(ViewModel);
                        break;
                    default:
                      break;
                }
            });

            if (ViewModel != null)
                SetBindingThis(ViewModel);
        }

        /// <summary>
        /// Yields canvas groups walking backward from the selected slot, jumping from 0 to 6, and
        /// ends with group 0. Callers move each one to last sibling in turn, so group 0 ends on
        /// top. With six hero contents and selectedIndex 2, it yields 2, 1, 6, 5, 4, then 0.
        /// </summary>
        private IEnumerable<CanvasGroup> GetReversedHeroCanvasGroups(int selectedIndex)
        {
            var g = _animationCanvasGroup;
            var index = selectedIndex;
            var max = _heroContents.Count - 1;
            for (var i = 0; i < max; ++i)
            {
                if (index == 0)
                    index = 6;

                yield return g[index--];
            }
            yield return g[0];
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            _descriptionText.text = ScriptLocalization.TermDefinition_StartupHeroSelectionView.PleaseChooseHeroCharacter;
            _noteText.text = ScriptLocalization.TermDefinition_StartupHeroSelectionView.HeroCanBeChangedAnytimeInParenthesis;

            OnStart();
        }

        private void SetBindingThis(StartupHeroSelectionViewModel value)
        {
            // Slots are filled by position in ContentModels, and slots beyond its length get null.
            for (int i = 0; i < _heroContents.Count; ++i)
                _heroContents[i].DataContext = value.ContentModels.ElementAtOrDefault(i);
        }

        private Task<HeroSelectionResult> AwaitHeroContentClickAsync(StartupHeroSelectionViewModel model, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<HeroSelectionResult>(setResult => HeroSelectionDetailIterator(setResult, model, ct));
        }

        /// <summary>
        /// Loops until the detail view reports a confirmation. A return restores the clicked slot
        /// and waits for the next click.
        /// </summary>
        private IEnumerator HeroSelectionDetailIterator(Action<HeroSelectionResult> setResult, StartupHeroSelectionViewModel model, CancellationToken ct)
        {
            while (true)
            {
                // Waits for whichever slot first reports a HeroSelectionResult. The per-slot tasks
                // are rebuilt on each pass.
                var clickTask = _heroContents.Select(x => x.ViewResultAsObservable<HeroSelectionResult>().ToFirstTask(ct)).ToBackgroundTaskWhenAny(ct);
                yield return clickTask;

                var result = clickTask.Result;
                var c = _animationCanvasGroup[result.Index];
                Observable.Timer(TimeSpan.FromSeconds(0.5)).ToFirstTask(ct).FireAndForget();
                // After 0.3 s the groups are restacked through GetReversedHeroCanvasGroups, and
                // the clicked group fades back to full over 0.8 s.
                Observable.Timer(TimeSpan.FromSeconds(0.3)).ToFirstTask(ct).OnSuccess(() =>
                {
                    foreach (var x in GetReversedHeroCanvasGroups(result.Index))
                        x.transform.SetAsLastSibling();
                    c.FadeAsync(1, 0.8f).FireAndForget();
                }).FireAndForget();

                // Meanwhile the clicked group is raised to the top, scaled to 2 and faded out over
                // 0.6 s. Its scale is saved first so a return can undo the zoom.
                c.transform.SetAsLastSibling();
                var originalScale = c.transform.localScale;
                c.transform.TweenScaleAsync(new Vector3(2, 2, 2), 0.6f, new CubicEase { Mode = EasingMode.EaseIn });
                c.FadeAsync(0, 0.6f).FireAndForget();

                var data = new StartupHeroSelectionDetailModel(model.IsVoicePlayable, result);
                // Assigning the context rebinds the detail view, which replaces its result task,
                // so AwaitReturn is read only after this.
                _detailView.DataContext = data;

                var tcs = _detailView.AwaitReturn();
                yield return tcs;

                if (!tcs.Result)
                {
                    c.transform.localScale = originalScale;
                    continue;
                }

                // Falls back to this object's CanvasGroup when none was assigned in the inspector.
                if (_heroCanvasGroup == null)
                    _heroCanvasGroup = gameObject.GetComponent<CanvasGroup>();
                _heroCanvasGroup.FadeAsync(0f, 0.3f).FireAndForget();

                setResult(result);
                break;
            }
        }

        /// <summary>
        /// The model assigned here drives slot binding through the context change, and the returned
        /// task carries the confirmed hero.
        /// </summary>
        public Task<HeroSelectionResult> AwaitItemClick(StartupHeroSelectionViewModel model, string bgmName, CancellationToken ct)
        {
            this.Play(AudioCategories.Bgm, bgmName, 0.2f);
            DataContext = model;
            return TaskHelper.StartCoroutine<HeroSelectionResult>(c => SelectionIterator(model, c, ct));
        }

        private IEnumerator SelectionIterator(StartupHeroSelectionViewModel model, Action<HeroSelectionResult> callback, CancellationToken ct)
        {
            // Initialize
            var allClickTasks = new List<Task>();
            int max = _heroContents.Count;
            // Each of the max iterations arms a 0.1 s timer. That timer schedules a fade-in of
            // every group at j * 0.1 s over 0.4 s and raises group 0 to the top after max2 * 0.1 +
            // 0.4 s. With six contents, fades start between 0 and 0.5 s and group 0 is raised 1.0
            // s after the timer.
            for (int i = 0; i < max; ++i)
            {
                var c = _animationCanvasGroup[i];
                allClickTasks.Add(Observable.Timer(TimeSpan.FromSeconds(0.1)).ToFirstTask(ct).OnSuccess(() =>
                {
                    var tasks = new List<Task>();
                    int max2 = _heroContents.Count;
                    for (int j = 0; j < max2; ++j)
                    {
                        var lc = _animationCanvasGroup[j];
                        if(j == 0)
                            tasks.Add(Observable.Timer(TimeSpan.FromSeconds(max2 * 0.1 + 0.4)).ToFirstTask(ct).OnSuccess(()=> lc.transform.SetAsLastSibling()));
                        tasks.Add(Observable.Timer(TimeSpan.FromSeconds(j * 0.1)).ToFirstTask(ct).OnSuccess(() => lc.FadeAsync(1, 0.4f)));
                    }
                    Task.WhenAll(tasks).FireAndForget();
                }));
            }

            yield return null;

            // Select a hero
            var clickTask = AwaitHeroContentClickAsync(model, ct);
            yield return clickTask;
            // A cancelled token ends the coroutine here without calling the callback.
            if (ct.IsCancellationRequested)
                yield break;

            // Fade Out Other Heroes
            var otherTask = new List<Task>();
            for (int i = 0; i < max; ++i)
            {
                var c = _animationCanvasGroup[i];
                // The chosen group is raised to the top after 0.5 s. From 0.2 s on, the others
                // fade out in the same backward order as GetReversedHeroCanvasGroups, one every
                // 0.1 s, with group 0 last at max2 * 0.1 s.
                if (i == clickTask.Result.Index)
                {
                    otherTask.Add(Observable.Timer(TimeSpan.FromSeconds(0.5)).ToFirstTask(ct).OnSuccess(() => c.transform.SetAsLastSibling()));
                    otherTask.Add(Observable.Timer(TimeSpan.FromSeconds(0.2)).ToFirstTask(ct).OnSuccess(() =>
                    {
                        var tasks = new List<Task>();
                        var max2 = _heroContents.Count - 1;
                        int index = clickTask.Result.Index;
                        for (var k = 0; k < max2; ++k)
                        {
                            if (index == 0)
                                index = 6;

                            var lc = _animationCanvasGroup[index];
                            tasks.Add(Observable.Timer(TimeSpan.FromSeconds(k * 0.1)).ToFirstTask(ct).OnSuccess(() => lc.FadeAsync(0, 0.4f)));
                            index--;
                        }
                        var l = _animationCanvasGroup[0];
                        tasks.Add(Observable.Timer(TimeSpan.FromSeconds(max2 * 0.1)).ToFirstTask(ct).OnSuccess(() => l.FadeAsync(0, 0.4f)));
                        Task.WhenAll(tasks).FireAndForget();
                    }));
                }
                else
                {
                    // Each unchosen group fades out after the chosen index times 0.1 s, so
                    // choosing slot 0 fades them at once.
                    otherTask.Add(Observable.Timer(TimeSpan.FromSeconds(clickTask.Result.Index * 0.1)).ToFirstTask(ct).OnSuccess(() => c.FadeAsync(0, 0.4f)));
                }
            }

            yield return null;
            // This waits only until each timer has fired and started its fade. The nested fade
            // lists are fire-and-forget, so fades may still be running when the callback delivers
            // the result.
            yield return otherTask.ToBackgroundTaskWhenAll(ct);

            yield return null;
            callback(clickTask.Result);
        }
    }
}
