/*
 * Client-side binding for the channel adapter operations. The constructor registers handlers with
 * the NetworkClient for incoming Sync and Prompt round trips and for SendResult and SendHash
 * events, and the two public methods send GetHistory and SendChannelReady requests. Each incoming
 * message goes to one of four abstract handlers, so a subclass decides how to answer. The
 * TResponse returned by the Prompt handler is the round trip's reply type.
 * DelegateChannelAdapterApi fills the four handlers by forwarding to delegates passed at
 * construction.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Rts;
using GeneratedCommon.Rts.Channels;

namespace GeneratedCommon.RtsClient.Channels
{
    public abstract class ChannelAdapterApi<TResponse> : RtsApiClientBase
    {
        static readonly ChannelAdapterCodes OpCode = OpCodes.ChannelAdapterCodes;

        public ChannelAdapterApi(NetworkClient client)
            : base(client)
        {
            // These registrations run in the base constructor, before any subclass constructor
            // body, and bind the abstract methods so calls reach whatever override the concrete
            // type supplies; the returned registrations are kept in Disposables.
            Disposables.Add(client.AddRoundtripHandler<int>(OpCode.Sync, SyncHandler));
            // Prompt is the only incoming round trip here whose handler yields a value, the
            // TResponse produced by the subclass.
            Disposables.Add(client.AddRoundtripHandler<int, TResponse>(OpCode.Prompt, PromptHandler));
            Disposables.Add(client.AddEventReceivedHandler<Map<TResponse>>(OpCode.SendResult, SendResultHandler));
            Disposables.Add(client.AddEventReceivedHandler<SequenceHash>(OpCode.SendHash, SendHashHandler));
        }

        // CALL

        public Task<Map<TResponse>[]> GetHistoryAsync(int sequenceNumber)
        {
            // The reply is an array of Map<TResponse>, the same shape that a single SendResult
            // event carries.
            return Client.SendAsync<int, Map<TResponse>[]>(OpCode.GetHistory, sequenceNumber);
        }

        public Task<int> SendReadyAsync()
        {
            return Client.SendAsync<int>(OpCode.SendChannelReady);
        }

        // HANDLE

        protected abstract Task SyncHandler(int sequenceNumber);

        protected abstract Task<TResponse> PromptHandler(int sequenceNumber);

        protected abstract void SendResultHandler(Map<TResponse> responses);

        protected abstract void SendHashHandler(SequenceHash seq);
    }


    public class DelegateChannelAdapterApi<TResponse> : ChannelAdapterApi<TResponse>
    {
        readonly Func<int, Task> _sync;
        readonly Func<int, Task<TResponse>> _prompt;
        readonly Action<Map<TResponse>> _sendResult;
        readonly Action<SequenceHash> _sendHash;

        /// <summary>
        /// Delegates are stored as given with no null check, so a null one fails only when its
        /// message arrives and the handler invokes it.
        /// </summary>
        public DelegateChannelAdapterApi(NetworkClient client, Func<int, Task> sync, Func<int, Task<TResponse>> prompt, Action<Map<TResponse>> sendResult, Action<SequenceHash> sendHash)
            : base(client)
        {
            _sync = sync;
            _prompt = prompt;
            _sendResult = sendResult;
            _sendHash = sendHash;
        }

        protected override Task SyncHandler(int sequenceNumber)
        {
            return _sync(sequenceNumber);
        }

        protected override Task<TResponse> PromptHandler(int sequenceNumber)
        {
            return _prompt(sequenceNumber);
        }

        protected override void SendResultHandler(Map<TResponse> responses)
        {
            _sendResult(responses);
        }

        protected override void SendHashHandler(SequenceHash seq)
        {
            _sendHash(seq);
        }
    }
}
