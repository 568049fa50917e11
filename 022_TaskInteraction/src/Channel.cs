/*
 * Runs a sender delegate that pushes messages through SendAsync, where each message passes the
 * Handling event, the common async handlers, replay of recorded responses, the handler picked by
 * listener and exact type, then the log and the Handled event. GetReplicationData turns the log
 * into a list of responses and nested channel data, and SetReplicationData or ExecuteAsync feeds
 * such a list back so a later run restores each response before its handler runs. The token that
 * SendAsync passes to common handlers and nested channels is the one kept by ExecuteAsync, so
 * sending before any ExecuteAsync uses the default token. ToChannel builds a channel that sends a
 * fixed sequence.
 */
using SystemAsync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace TaskInteraction
{
    public class Channel<TMessage> : IChannel
    {
		/// <summary>
		/// Every message whose handler completed, in send order; ResponseLogs reads its entries
		/// from here.
		/// </summary>
		private List<TMessage> _log = new List<TMessage>();

        /// <summary>
        /// Last message passed to SendAsync, kept after it is handled; GetReplicationData asks it
        /// for nested data when it is a channel source.
        /// </summary>
        private TMessage _current;

        public IEnumerable<TMessage> MessageLogs
        {
            get { return _log; }
        }

        public Task Task { get; private set; }

        private AsyncAction<Channel<TMessage>> _sender;
        private CancellationToken _ct;

        public Channel(AsyncAction<Channel<TMessage>> sender)
        {
            _sender = sender;
        }

        public Task ExecuteAsync(CancellationToken ct)
        {
            return ExecuteAsync(null, ct);
        }

        /// <summary>
        /// Replication data is installed before the sender starts, so the very first SendAsync
        /// already replays; null starts the run in Manual mode.
        /// </summary>
        public Task ExecuteAsync(ReplicationData replication, CancellationToken ct)
        {
            _ct = ct;
            SetReplicationData(replication);
            Task = _sender(this, ct);
            return Task;
        }

        private Action<ExecutionMode> _modeChanged;

        public event Action<ExecutionMode> ModeChanged
        {
            add
            {
                _modeChanged += value;
            }

            remove
            {
                _modeChanged -= value;
            }
        }

        private void OnModeChanged(ExecutionMode mode)
        {
            _modeChanged?.Invoke(mode);
        }

        private ExecutionMode _mode;

        public ExecutionMode Mode
        {
            get
            {
                return _mode;
            }

            // Raises ModeChanged on every assignment, even when the mode does not change.
            private set
            {
                _mode = value;
                OnModeChanged(value);
            }
        }

        public ReplicationData GetReplicationData()
        {
            // A message is logged only after its handler ends, so while a nested message is still
            // being handled its channel's state reaches the data only through this nested part.
            var nested = (_current as IChannelSource)?.Channel.GetReplicationData();
            var replication = new ReplicationData(ResponseLogs, nested);
            return replication;
        }

        private ReplicationData _replication;
        private IEnumerator<object> _responses;

        public void SetReplicationData(ReplicationData replication)
        {
            SetReplicationData(replication, false);
        }

        /// <summary>
        /// With autoClear the mode is Auto whether or not logs are given; otherwise it is
        /// Replication when response logs exist and Manual when they do not.
        /// </summary>
        public void SetReplicationData(ReplicationData replication, bool autoClear)
        {
            _replication = replication;
            if (replication != null && replication.ResponseLogs != null)
            {
                // This enumerator advances one entry per responsive or nested message in
                // SendAsync, matching the order in which ResponseLogs produced the entries.
                _responses = replication.ResponseLogs.GetEnumerator();
                Mode = autoClear ? ExecutionMode.Auto : ExecutionMode.Replication;
            }
            else
            {
                _responses = null;
                Mode = autoClear ? ExecutionMode.Auto : ExecutionMode.Manual;
            }
        }

        /// <summary>
        /// Consumes one log entry per responsive or nested message and none for other messages.
        /// Example: logs [5, "x"] replayed over A (responsive), B (plain), C (responsive) set
        /// A.Response to 5, skip B and set C.Response to "x"; a nested entry is cast to
        /// ReplicationData and runs the nested channel.
        /// </summary>
        private Task Deserialize(TMessage message)
        {
            var response = message as IResponsiveMessage;
            var nested = message as IChannelSource;
            if (response == null && nested == null)
                return Task.CompletedTask;

            if (_responses.MoveNext())
            {
                var data = _responses.Current;
                if (response != null)
                {
                    response.Response = data;
                }
                if (nested != null)
                    return nested.Channel.ExecuteAsync((ReplicationData)data, _ct);
            }
            else
            {
                // When the logs run out, the stored nested data belongs to the message that was
                // current when the data was captured. Replay switches to Manual mode (Auto mode
                // stays Auto) and hands that data to the nested channel.
                if (nested != null && _replication.NestedData != null)
                {
                    var data = _replication.NestedData;
                    // With the enumerator cleared, SendAsync skips replay for every later message
                    // in this run.
                    SetReplicationData(null, AutoClear);
                    return nested.Channel.ExecuteAsync(data, _ct);
                }
            }

            return Task.CompletedTask;
        }

        private bool AutoClear
        {
            get { return Mode == ExecutionMode.Auto; }
        }

        public enum ExecutionMode
        {
            Manual, Replication, Auto
        }

        /// <summary>
        /// Yields one entry per logged message that is a channel source (its channel's data, which
        /// takes precedence) or responsive (its Response); other messages add nothing, so there can
        /// be fewer entries than logged messages.
        /// </summary>
        public IEnumerable<object> ResponseLogs
        {
            get
            {
                foreach(var message in MessageLogs)
                {
                    var response = message as IResponsiveMessage;
                    var nested = message as IChannelSource;
                    if (nested != null)
                    {
                        yield return nested.Channel.GetReplicationData();
                    }
                    else if (response != null)
                    {
                        yield return response.Response;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Listeners are tried in the order added and the first predicate that accepts the message
        /// wins; the returned disposer removes the first entry holding this same listener instance.
        /// </summary>
        public IDisposable AddListener(Func<TMessage, bool> predicate, Listener<TMessage> listener)
        {
            _listeners.Add(new HandlerSelection { Predicate = predicate, Listener = listener });
            return new ActionDisposer(() => RemoveListener(listener));
        }

        public IDisposable AddAutoListener(Listener<TMessage> listener)
        {
            // Predicates run at send time, so a mode change during a run switches the listener
            // chosen; Replication and Auto both count as not Manual.
            return AddListener(_ => Mode != ExecutionMode.Manual, listener);
        }

        public IDisposable AddManualListener(Listener<TMessage> listener)
        {
            return AddListener(_ => Mode == ExecutionMode.Manual, listener);
        }

        public void RemoveListener(Listener<TMessage> listener)
        {
            // An unknown listener gives null here, and removing null from the list changes
            // nothing.
            var selection = _listeners.FirstOrDefault(l => l.Listener == listener);
            _listeners.Remove(selection);
        }

        private class HandlerSelection
        {
            public Func<TMessage, bool> Predicate;
            public Listener<TMessage> Listener;
        }

        private Listener<TMessage> _defaultListener;

        /// <summary>
        /// Created on first use; it holds every handler added through AddHandler and
        /// AddAsyncHandler and is the fallback when no predicate matches.
        /// </summary>
        private Listener<TMessage> DefaultListener
        {
            get { return _defaultListener ?? (_defaultListener = new Listener<TMessage>()); }
        }

        private List<HandlerSelection> _listeners = new List<HandlerSelection>();

        private Listener<TMessage> SelectListener(TMessage message)
        {
            var selection = _listeners.FirstOrDefault(x => x.Predicate(message));
            return selection != null ? selection.Listener : DefaultListener;
        }

        private Func<TMessage,Task> GetHandler(TMessage message)
        {
            var listener = SelectListener(message);
            // Lookup uses the exact runtime type, not base types; if the chosen listener has none
            // the default listener is tried, and null means the message is only logged.
            var handler = listener.GetHandler(message.GetType()) ?? DefaultListener.GetHandler(message.GetType());
            return handler;
        }

        public async Task SendAsync(TMessage message)
        {
			// Set before any handler runs, so GetReplicationData called during handling sees this
			// message.
			_current = message;
            _handling?.Invoke(message);

            // Common handlers run one at a time, in the order added, each getting the token kept
            // by ExecuteAsync.
            foreach (var handler in _handlingAsyncList)
                await handler(message, _ct);

            // Replay precedes the handler, so the handler can read the restored Response; the
            // response-setting handler forms then overwrite it.
            if (_responses != null)
                await Deserialize(message);

            var task = GetHandler(message);
            if(task != null)
            {
                await task(message);
            }

            // Logging after the handler keeps a message whose handler throws out of the log and
            // later replication data, and Handled is skipped for it.
            _log.Add(message);

            _handled?.Invoke(message);
		}

        /// <summary>
        /// Each registration replaces any earlier default handler for the exact type T.
        /// </summary>
        public void AddAsyncHandler<T>(Func<T, Task> handler) where T : TMessage
        {
            DefaultListener.SetAsyncHandler<T>(handler);
        }
        public void AddAsyncHandler<T, TResult>(Func<T, Task<TResult>> handler) where T : TMessage, IResponsiveMessage<TResult>
        {
            DefaultListener.SetAsyncHandler<T,TResult>(handler);
        }

        public void AddHandler<T>(Action<T> handler) where T : TMessage
        {
            DefaultListener.SetHandler<T>(handler);
        }

        /// <summary>
        /// Registers a synchronous function whose return value becomes the message's Response.
        /// </summary>
        public void AddAsyncHandler<T, TResult>(Func<T, TResult> handler) where T : TMessage, IResponsiveMessage<TResult>
        {
            DefaultListener.SetHandler<T, TResult>(handler);
        }

        private Action<TMessage> _handling;

        public event Action<TMessage> Handling
        {
            add
            {
                _handling += value;
            }

            remove
            {
                _handling -= value;
            }
        }

        private Action<TMessage> _handled;

        public event Action<TMessage> Handled
        {
            add
            {
                _handled += value;
            }

            remove
            {
                _handled -= value;
            }
        }

        private List<AsyncAction<TMessage>> _handlingAsyncList = new List<AsyncAction<TMessage>>();

        public void AddAsyncCommonHandler(AsyncAction<TMessage> handler)
        {
            _handlingAsyncList.Add(handler);
        }

        public void RemoveAsyncCommonHandler(AsyncAction<TMessage> handler)
        {
            _handlingAsyncList.Remove(handler);
        }
    }
    

    public interface IResponsiveMessage
    {
        object Response { get; set; }
    }

    public static class ChannelExtensions
    {
        public static Channel<T> ToChannel<T>(this IEnumerable<T> messages)
        {
            // The sender ignores its token and sends the messages in sequence, awaiting each
            // before the next.
            return new Channel<T>((Channel<T> c, CancellationToken _ct) => EnumerateAsync(messages, c));
        }

        private static async Task EnumerateAsync<T>(IEnumerable<T> messages, Channel<T> c)
        {
            foreach (var message in messages)
                await c.SendAsync(message);
        }
    }

    

}
