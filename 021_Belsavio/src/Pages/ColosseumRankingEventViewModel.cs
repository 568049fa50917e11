/*
 * Produces a colosseum ranking event's progress as a channel of messages. Each channel run builds
 * a state machine that loads the event outline and fetches progress once. It then waits one
 * polling interval and the event start date, and polls until the result is completed or
 * cancellation is requested. Each fetch that returns progress sends an UpdateProgress with the
 * home world's entry sorted first, and state errors are sent as ErrorRaised. Outline and
 * IsCompleted are updated as the run proceeds.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Timeline;
using SystemAsync;
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using TaskInteraction;
using Belsavio.Pages.ColosseumRankingEvent.Progress;

namespace Belsavio.Pages
{
    public class ColosseumRankingEventViewModel : DisposeOnDetachingBindableBase
    {
        private readonly GameModel _game;

        private readonly ColosseumRankingEventModel ColosseumRankingEventModel;

        private readonly int _colosseumWorldId;

        private readonly int _homeWorldId;

        public ColosseumRankingEventViewModel(GameModel game, int colosseumWorldId)
        {
            _game = game;
            ColosseumRankingEventModel = game.ColosseumRankingEvent;
            _colosseumWorldId = colosseumWorldId;
            // The home world is read once at construction and used to put its entry first in each
            // progress list.
            _homeWorldId = game.Repository.User.Item.HomeWorldId;
        }

        public ColosseumRankingEventOutline Outline { get; private set; }

        public bool IsCompleted { get; private set; }

        public Channel<IColosseumRankingEventProgress> CreateChannel()
        {
            return new Channel<IColosseumRankingEventProgress>(RunAsync);
        }

        private Task RunAsync(Channel<IColosseumRankingEventProgress> channel, System.Threading.CancellationToken ct)
        {
            var stateMachine = new TaskStateMachine.StateMachine();
            // Each state runs a coroutine that reports the next state through its int callback,
            // and the run starts at GetOutline.
            stateMachine.Add(ColosseumRankingEventVisibleState.GetOutline, ct0 => TaskHelper.StartCoroutine<int>(c => GetOutlineIterator(c, channel, ct0)));
            stateMachine.Add(ColosseumRankingEventVisibleState.FirstProgress, ct0 => TaskHelper.StartCoroutine<int>(c => UpdateProgressIterator(c, channel, true, ct0)));
            stateMachine.Add(ColosseumRankingEventVisibleState.UpdateProgress, ct0 => TaskHelper.StartCoroutine<int>(c => UpdateProgressIterator(c, channel, false, ct0)));
            stateMachine.OnError = ex => channel.SendAsync(new ErrorRaised(ex));
            return stateMachine.RunAsync(ct, ColosseumRankingEventVisibleState.GetOutline);
        }

        private IEnumerator GetOutlineIterator(Action<int> setNextState, Channel<IColosseumRankingEventProgress> channel, System.Threading.CancellationToken ct)
        {
            var t = ColosseumRankingEventModel.GetColosseumRankingEventOutlineAsync(_colosseumWorldId, ct);
            yield return t;
            Outline = t.Result.Outline;
            // A null outline moves straight to Close, so no progress is fetched.
            if (Outline == null)
            {
                setNextState.Invoke(ColosseumRankingEventVisibleState.Close);
                yield break;
            }
            setNextState.Invoke(ColosseumRankingEventVisibleState.FirstProgress);

        }

        /// <summary>
        /// With isFirst true, it fetches once, waits the interval and the start date, then switches
        /// to UpdateProgress. With false, it keeps fetching every interval until done.
        /// </summary>
        private IEnumerator UpdateProgressIterator(Action<int> setNextState, Channel<IColosseumRankingEventProgress> channel, bool isFirst, System.Threading.CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                var t = ColosseumRankingEventModel.GetColosseumRankingEventProgressAsync(_colosseumWorldId, ct);
                yield return t;
                IsCompleted = t.Result.IsCompleted;
                if (t.Result.Progresses != null)
                {
                    // The stable sort puts the home world first and keeps the server order for
                    // the other worlds.
                    var sortByHomeWorldProgresses = t.Result.Progresses.OrderByDescending(x => x.WorldId == _homeWorldId).ToArray();
                    // The status comes from the outline, which is loaded once per run, so it stays
                    // the same across polls.
                    var progress = new UpdateProgress(sortByHomeWorldProgresses, isFirst, Outline.EventStatus, t.Result.IsCompleted);
                    yield return channel.SendAsync(progress);
                }
                // Completion or cancellation ends polling by moving to Close.
                if (ct.IsCancellationRequested || t.Result.IsCompleted)
                {
                    setNextState(ColosseumRankingEventVisibleState.Close);
                    yield break;
                }

                // The wait length is the model's polling interval in seconds.
                yield return Task.Delay(TimeSpan.FromSeconds(ColosseumRankingEventModel.GetColosseumRankingEventProgressIntervalSeconds), ct);
                if (isFirst)
                {
                    // After the first fetch the view shows initial values, and repeated animated
                    // updates begin only once the start date is reached.
                    yield return _game.Repository.Time.AwaitFor(Outline.StartDate, ct);
                    setNextState.Invoke(ColosseumRankingEventVisibleState.UpdateProgress);
                    yield break;
                }

            }
        }

    }
}
