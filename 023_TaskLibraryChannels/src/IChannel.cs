/*
 * Declares the channel contracts. A sender registers an async handler for messages and hands back
 * an IDisposable, and a receiver takes a message with a cancellation token and yields a response.
 * A matching pair does the same for system messages.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;

namespace TaskLibrary.Channels
{
    public interface IMessageSender<TMessage,TResponse>
    {
        IDisposable SetHandler(AsyncFunc<TMessage, TResponse> handler);
    }
    public interface IMessageReceiver<TMessage, TResponse>
    {
        Task<TResponse> Receive(TMessage message, CancellationToken ct);
    }

    public interface ISystemMessageSender
    {
        IDisposable SubscribeSystemMessage(Action<SystemMessage> handler);
    }
    public interface ISystemMessageReceiver
    {
        void ReceiveSystemMessage(SystemMessage message);
    }

    public interface ISender<TMessage,TResponse> : ISystemMessageSender,IMessageSender<TMessage,TResponse>
    {
        Task Completed { get; }
    }
}
