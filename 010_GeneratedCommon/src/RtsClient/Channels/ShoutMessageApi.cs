using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Rts;
using GeneratedCommon.Rts.Channels;

namespace GeneratedCommon.RtsClient.Channels
{
    public class ShoutMessageApi : RtsApiClientBase
    {
        static readonly ShoutMessageCodes OpCode = OpCodes.ShoutMessageCodes;

        /// <summary>
        /// Exposed through MessageReceived; this class never assigns it, so that property returns
        /// whatever a subclass or other code sets.
        /// </summary>
        Subject<ShoutMessageNotification> _messageReceived;

        public ShoutMessageApi(NetworkClient client)
            : base(client)
        {
        }

        public Task SendAsync(ShoutMessage message)
        {
            return Client.SendAsync(OpCode.Send, message);
        }

        /// <summary>
        /// Overloads wrap either a preset message id or free text in a ShoutMessage and share the
        /// one Send path.
        /// </summary>
        public Task SendAsync(int messageId)
        {
            return SendAsync(new ShoutMessage(messageId));
        }

        public Task SendAsync(string freeMessage)
        {
            return SendAsync(new ShoutMessage(freeMessage));
        }

        public IObservable<ShoutMessageNotification> MessageReceived { get { return _messageReceived; } }
    }
}
