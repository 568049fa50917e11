/*
 * Client-side binding for shout messages. SendAsync sends a ShoutMessage built from a message id
 * or from free text. Notify events from the server are pushed into a Subject that is exposed as
 * MessageReceived. A subscriber sees only the notifications that arrive after it subscribes,
 * because a plain Subject does not replay earlier values.
 */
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
        /// Exposed through MessageReceived; created here so that subscribing never meets a null,
        /// and fed by the Notify handler that the constructor registers.
        /// </summary>
        Subject<ShoutMessageNotification> _messageReceived = new Subject<ShoutMessageNotification>();

        public ShoutMessageApi(NetworkClient client)
            : base(client)
        {
            Disposables.Add(client.AddEventReceivedHandler<ShoutMessageNotification>(OpCode.Notify, x => _messageReceived.OnNext(x)));
        }

        public Task SendAsync(ShoutMessage message)
        {
            return Client.SendAsync(OpCode.Send, message);
        }

        /// <summary>
        /// Both convenience overloads build a ShoutMessage and hand it to the overload that sends
        /// it with OpCode.Send.
        /// </summary>
        public Task SendAsync(int messageId)
        {
            return SendAsync(new ShoutMessage(messageId));
        }

        public Task SendAsync(string freeMessage)
        {
            return SendAsync(new ShoutMessage(freeMessage));
        }

        /// <summary>
        /// Returns the Subject itself typed as IObservable, so callers can subscribe but cannot
        /// push values into it through this property.
        /// </summary>
        public IObservable<ShoutMessageNotification> MessageReceived { get { return _messageReceived; } }
    }
}
