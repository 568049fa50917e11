/*
 * Shows a field boss's hits as a short-lived list of damage entries, each given as a percentage of
 * the boss's maximum life. Start subscribes to attack results and splits each result into single
 * hits, spaced 0.8 s apart, which are pushed into a subject. A queue turns that subject into
 * awaitable dequeues, and a display loop takes one hit at least every 0.05 s and runs a coroutine
 * per hit that adds a model to the bound collection, plays the content's show animation and
 * removes the model again. One cancellation source, created per Start, ends all of these
 * coroutines when Stop clears the disposables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using UnityEngine;
using WeakReference = System.WeakReference;

namespace Belsavio.Pages.Field
{
    class FieldBossDamageView : IDisposable
    {
        /// <summary>
        /// Bound to the ItemsControl as its DataContext in the constructor, so adding or removing a
        /// model here is what creates or removes an on-screen entry.
        /// </summary>
        readonly ObservableCollection<FieldCellBossDamageContentModel> Damages =
            new ObservableCollection<FieldCellBossDamageContentModel>();

        IObservable<MarchArrivalResultAttackFieldBoss> _onFieldBossDamaged;
        readonly CompositeDisposable _disposables = new CompositeDisposable();

        /// <summary>
        /// Checked with "greater than", so at exactly ten entries one more is still added and only
        /// from eleven on are new hits dropped.
        /// </summary>
        const int MaxDisplayCount = 10;
        private static readonly TimeSpan DisplayInterval = TimeSpan.FromSeconds(0.05);
        private static readonly TimeSpan AdditionalAttackInterval = TimeSpan.FromSeconds(0.8);
        ItemsControl _damageViewList;

        public FieldBossDamageView(IObservable<MarchArrivalResultAttackFieldBoss> onFieldBossDamaged,
            ItemsControl damageViewList)
        {
            _onFieldBossDamaged = onFieldBossDamaged;
            _damageViewList = damageViewList;
            damageViewList.DataContext = Damages;
            // Stop clears the disposables rather than disposing them, so Start may be called again
            // after Stop and will build a new token source, subject and queue.
            this.IsStarted = false;
        }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            if (this.IsStarted)
            {
                return;
            }

            var cts = new CancellationTokenSource();

            // Added first so that clearing the disposables cancels the shared token before the
            // subscriptions are removed, which ends every coroutine started below.
            _disposables.Add(Disposable.Create(cts, x => { x.Cancel(); }));

            var singleDamageSubject = new Subject<SingleDamage>();
            
            // Each attack result gets its own generator coroutine, so hits from results that
            // arrive close together interleave in the subject by time.
            _disposables.Add(_onFieldBossDamaged.Subscribe(x => { WelneLio.TaskHelper.StartCoroutine(this.SingleDamageGenerator(x, singleDamageSubject, cts.Token), cts.Token).FireAndForget(); }));

            // The converter subscribes to the subject immediately, so hits pushed before the
            // display loop asks for them are kept in its queue rather than lost.
            var damageConverter = new QueuingTaskConverter<SingleDamage>(singleDamageSubject);

            WelneLio.TaskHelper.StartCoroutine(this.AwaitDamage(damageConverter, this._damageViewList, cts.Token), cts.Token).FireAndForget();
            
            _disposables.Add(damageConverter);
            
            this.IsStarted = true;
        }

        public void Stop()
        {
            if (!this.IsStarted)
            {
                return;
            }

            _disposables.Clear();
            
            this.IsStarted = false;
        }


        /// <summary>
        /// Adds one hit to the list, waits for the content's show animation, then removes it; the
        /// removal runs through a token registration so that it also happens if cancellation
        /// arrives first.
        /// </summary>
        IEnumerator OnDamagedIterator(SingleDamage result, ItemsControl damageViewList, CancellationToken ct)
        {
            if (Damages.Count > MaxDisplayCount)
            {
                yield break;
            }

            // Hits that arrive while the list object is inactive in the hierarchy are dropped
            // rather than queued for later.
            if (!damageViewList.gameObject.activeInHierarchy)
            {
                yield break;
            }
            
            double maxLife = result.Master.MaxLife;
            var damage = result.Damage;
            
            // Percentage of maximum life rounded to three decimals, for example a hit of 12345 on
            // a boss with 80000 life gives 15.43125, shown as 15.431.
            double damageRate = Math.Round((damage.Value / maxLife) * 100.0, 3, MidpointRounding.AwayFromZero);

            var contentModel = new FieldCellBossDamageContentModel(damage.EffectType, damageRate);
            Damages.Add(contentModel);
            var disposable = ct.ToCancellationTokenSourceOneWay();
            disposable.Token.Register(() =>
            {
                Damages.Remove(contentModel);
            });

            // Takes the last item of the list as the view for the model just added, so it depends
            // on the ItemsControl having created that view synchronously during Damages.Add.
            var added = damageViewList.Items.Last();
            var content = added.GetComponent<FieldCellBossDamageContent>();
            if(content != null)
            {
                // Toggling the object off and on runs Unity's OnDisable and OnEnable on it again
                // before the show animation starts.
                added.SetActive(false);
                added.SetActive(true);
                yield return content.ShowDamageAsync(contentModel, disposable.Token);
            }
            
            // Cancelling here fires the registration above, so the model leaves Damages once the
            // show animation has finished.
            disposable.Cancel();
        }
 
        IEnumerator AwaitDamage(QueuingTaskConverter<SingleDamage> converter, ItemsControl damageViewList, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                //キューが空じゃなければ即座に返ってきて、値があればそれを戻す。新たにエンキューされるまで待つ。
                var damageTask = converter.DequeueAsync(ct);
                var intervalTask = Task.Delay(DisplayInterval, ct);
                // Waiting for both the next hit and a 0.05 s delay spaces entries at least that
                // far apart; three hits queued at once start at about 0, 0.05 and 0.1 s.
                yield return Task.WhenAll(damageTask, intervalTask);

                if (ct.IsCancellationRequested)
                {
                    break;
                }

                // Each hit runs as its own coroutine, so several entries can be animating at once
                // while this loop continues to wait for the next hit.
                WelneLio.TaskHelper.StartCoroutine(
                    this.OnDamagedIterator(damageTask.Result, damageViewList, ct))
                    .FireAndForget();
            }
        }
        
        IEnumerator SingleDamageGenerator(MarchArrivalResultAttackFieldBoss damageResult, IObserver<SingleDamage> damageObserver, CancellationToken ct)
        {
            foreach (var d in damageResult.LifeDamages)
            {
                damageObserver.OnNext(new SingleDamage {Master = damageResult.FieldBossMaster, Damage = d});

                // The delay also follows the last hit, so a result with three hits pushes them at
                // about 0, 0.8 and 1.6 s and the coroutine ends near 2.4 s.
                yield return Task.Delay(AdditionalAttackInterval, ct);
                ct.ThrowIfCancellationRequested();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Turns an observable into a pull-style queue: the constructor's subscription stores every
        /// value, and DequeueAsync either takes a stored value at once or waits for the next value.
        /// </summary>
        private class QueuingTaskConverter<T> : IDisposable
        {
            readonly IObservable<T> _source;
            IDisposable _subscription;
            readonly Queue<T> _queue = new Queue<T>();

            public QueuingTaskConverter(IObservable<T> source)
            {
                _source = source;
                _subscription = source.Subscribe(x => { _queue.Enqueue(x); });
            }

            public Task<T> DequeueAsync(CancellationToken ct)
            {
                if (_queue.Count > 0)
                {
                    return Task.FromResult(_queue.Dequeue());
                }

                // When the queue is empty this waits for the next value and then dequeues it,
                // which relies on the constructor's subscription having put that value into the
                // queue by the time the continuation runs.
                return _source.FirstAsync().ToTask(ct).OnSuccess(() => _queue.Dequeue());
            }

            public void Dispose()
            {
                _subscription.Dispose();
            }

        }

        struct SingleDamage
        {
            public FieldBossMaster Master { get; set; }

            public LifeDamage Damage { get; set; }
        }
    }
}
