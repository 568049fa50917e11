using System;

namespace TaskLibrary.Channels
{
    /// <summary>
    /// Takes messages and system messages, and ends with Dispose.
    /// </summary>
    public interface IReceiver<TMessage, TResponse> : IMessageReceiver<TMessage, TResponse>, ISystemMessageReceiver, IDisposable
    {
    }

    /// <summary>
    /// Marks a message that expects a response.
    /// </summary>
    public interface IResponsiveMessage
    {
    }

    /// <summary>
    /// A message of type TMessage answered with a TResponse.
    /// </summary>
    public interface IResponsiveMessage<TMessage, TResponse> : IResponsiveMessage where TMessage : IResponsiveMessage<TMessage, TResponse>
    {
    }
}
