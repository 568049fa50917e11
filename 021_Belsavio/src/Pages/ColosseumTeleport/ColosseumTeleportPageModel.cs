/*
 * Drives the colosseum teleport page: it holds the state, wait counts and cancel flag as bindable
 * properties and keeps them current by polling the teleport model. StartPolling first awaits
 * PrepareAsync, applies its result, and only then starts a two-second IntervalUpdater that calls
 * PollingAsync. A poll that reports Joining or Returned finalizes the teleport and, on success,
 * emits FinishedTeleport for the page to navigate on. Cancellation goes through the same model and
 * then clears CanCancel.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Timer;
using SystemAsync;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.ApplicationModel;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.ColosseumTeleport
{
    /// <summary>
    /// Creates a new page model on each call, all sharing the game's single ColosseumTeleport
    /// model.
    /// </summary>
    public class ColosseumTeleportGroupModel
    {
        GameModel _game;

        public ColosseumTeleportGroupModel(GameModel game)
        {
            _game = game;
        }

        public ColosseumTeleportPageModel GetColosseumTeleport()
        {
            return new ColosseumTeleportPageModel(_game.ColosseumTeleport);
        }
    }

    public class ColosseumTeleportPageModel : DisposeOnDetachingBindableBase
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        public struct WaitPersonsPair
        {
            public WaitPersonsPair(int all, int beforeMe)
            {
                All = all;
                BeforeMe = beforeMe;
            }

            public int All { get; private set; }
            public int BeforeMe { get; private set; }
        }

        /// <summary>
        /// Groups the backing fields so each property setter can pass a ref to one field into
        /// SetProperty.
        /// </summary>
        private struct NotifyRecord
        {
            public ColosseumStateForUser State;
            public WaitPersonsPair WaitPersons;
            public bool CanCancel;
        }
        NotifyRecord _value;

        #region Names

        /// <summary>
        /// Cached event args; their names are the strings the page's switch matches on.
        /// </summary>
        static readonly PropertyChangedEventArgs StateProperty = new PropertyChangedEventArgs("State");
        static readonly PropertyChangedEventArgs WaitPersonsProperty = new PropertyChangedEventArgs("WaitPersons");
        static readonly PropertyChangedEventArgs CanCancelProperty = new PropertyChangedEventArgs("CanCancel");

        #endregion

        /// <summary>待機中人数の更新間隔</summary>
        static readonly TimeSpan PollingInterval = TimeSpan.FromSeconds(2);

        ColosseumTeleportModel _model;
        /// <summary>
        /// Emits only after a successful FinalizeAsync in PollingAsync.
        /// </summary>
        Subject<Null> _finishedTeleport = new Subject<Null>();

        public ColosseumTeleportPageModel(ColosseumTeleportModel model)
        {
            _model = model;
            WaitPersons = new WaitPersonsPair(0, 0);
            // Starts as true, so the cancel button is visible before the first server response
            // arrives.
            CanCancel = true;
        }

        public ColosseumStateForUser State
        {
            get { return _value.State; }
            set { this.SetProperty(ref _value.State, value, StateProperty); }
        }

        /// <summary>瞬間移動の待機人数</summary>
        public WaitPersonsPair WaitPersons
        {
            get { return _value.WaitPersons; }
            set { this.SetProperty(ref _value.WaitPersons, value, WaitPersonsProperty); }
        }

        /// <summary>瞬間移動のキャンセル可能フラグ</summary>
        public bool CanCancel
        {
            get { return _value.CanCancel; }
            set { this.SetProperty(ref _value.CanCancel, value, CanCancelProperty); }
        }

        /// <summary>瞬間移動が終ったことを通知する</summary>
        public IObservable<Null> FinishedTeleport
        {
            get { return _finishedTeleport; }
        }


        /// <summary>
        /// 搭乗会場人数を要求してくる
        /// </summary>
        public void StartPolling(SynchronizationContext synchronizationContext)
        {
            // The token comes from this model's Disposables, so disposing the model cancels
            // preparation. Polling is started only on success; if PrepareAsync fails, no polling
            // begins.
            _model.PrepareAsync(this.Disposables.ToCancellationToken())
            .OnSuccess(info =>
            {
                UpdateView(info);
                WakeupPolling(Disposables, synchronizationContext);
            })
            .FireAndForget();
        }

        /// <summary>
        ///  瞬間移動の遷移条件が満たされたなら連絡webAPI実行
        /// </summary>
        void WakeupPolling(CompositeDisposable disposables, SynchronizationContext synchronizationContext)
        {
            // The updater handle goes into the same disposables, so disposing the model stops the
            // polling loop.
            disposables.Add(IntervalUpdater.Start(new IntervalUpdateOptions { Interval = PollingInterval }, ct => PollingAsync(ct, synchronizationContext), true));
        }

        /// <summary>
        /// 搭乗会場人数を要求してくる
        /// Finalizeをしていない場合
        /// 　イベントをFinishedTeleportにOnNext
        /// </summary>
        public Task<IntervalUpdateOptions> PollingAsync(CancellationToken ct, SynchronizationContext synchronizationContext)
        {
            return _model.SynchronizeAsync(ct)
            .ContinueWith<IntervalUpdateOptions>(t =>
            {
                if (!t.IsCompleted)
                    return IntervalUpdateOptions.Finished;
                // A failed sync is reported and returns null, the same result as an ordinary
                // non-final poll, rather than Finished.
                if (t.Exception != null)
                {
                    GeneratedCommon.ApplicationModel.Application.Current.ReportUnhandledException(t.Exception);
                    // 通信エラーは、ログだけしとく
                    return null;
                }

                var info = t.Result;
                UpdateView(info);

                // API通信で遷移できる状態だったら。
                if (info.ColosseumStateForUser == ColosseumStateForUser.Joining
                    || info.ColosseumStateForUser == ColosseumStateForUser.Returned)
                {
                    _model.FinalizeAsync(synchronizationContext)
                    .OnSuccess(() =>
                    {
                        _finishedTeleport.OnNext(null);
                    })
                    .FireAndForget();
                    return IntervalUpdateOptions.Finished;
                }

                return null;
            });
        }

        /// <summary>
        /// Missing counts become 0. Cancelling is allowed only when the server flag is set and the
        /// state's own CanCancelTeleport check also passes.
        /// </summary>
        void UpdateView(ColosseumInfo info)
        {
            State = info.ColosseumStateForUser;
            WaitPersons = new WaitPersonsPair(info.WaitPersons ?? 0, info.WaitPersonsBeforeMe ?? 0);
            CanCancel = info.CanCancelTeleport && info.ColosseumStateForUser.CanCancelTeleport();
        }

        /// <summary>
        /// 瞬間移動の待機キャンセル
        /// </summary>
        public Task CancelAsync(CancellationToken ct, SynchronizationContext synchronizationContext)
        {
            // CanCancel is cleared only on success, which hides the page's cancel button through
            // its property handler.
            return _model.CancelAsync(ct, synchronizationContext)
            .OnSuccess(() => CanCancel = false);
        }
    }
}
