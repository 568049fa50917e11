/*
 * Defines system messages that bracket a buffered distribution for one message type, each kind
 * cached as a single instance per type. The extension method opens a scope struct that sends the
 * begin message on construction and the end message on Dispose, so a using block brackets the
 * sends in between on any ISystemMessageReceiver.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaskLibrary.Channels
{
    public abstract class SystemMessage
    {
        protected SystemMessage()
        {
        }
    }

    public class BeginBufferedDistribution : SystemMessage
    {
        public Type MessageType { get; }

        public BeginBufferedDistribution(Type messageType)
        {
            MessageType = messageType;
        }

        public static BeginBufferedDistribution GetInstance<T>()
        {
            return Cache<T>.Instance;
        }

        static class Cache<T>
        {
            /// <summary>
            /// The nested generic static class gives one instance per T, created on first use, so
            /// GetInstance&lt;T&gt; returns the same object on every call.
            /// </summary>
            public static readonly BeginBufferedDistribution Instance = new BeginBufferedDistribution(typeof(T));
        }
    }

    public class EndBufferedDistribution : SystemMessage
    {
        public Type MessageType { get; }

        public EndBufferedDistribution(Type messageType)
        {
            MessageType = messageType;
        }

        public static EndBufferedDistribution GetInstance<T>()
        {
            return Cache<T>.Instance;
        }

        static class Cache<T>
        {
            public static readonly EndBufferedDistribution Instance = new EndBufferedDistribution(typeof(T));
        }
    }

    public static class BufferedDistributionExtensions
    {
        public static BufferedDistributionScope<TMessage> BeginBufferedDistributionScope<TMessage>(
            this ISystemMessageReceiver r)
        {
            return new BufferedDistributionScope<TMessage>(r);
        }

        public struct BufferedDistributionScope<TMessage> : IDisposable
        {
            private readonly ISystemMessageReceiver _r;

            public BufferedDistributionScope(ISystemMessageReceiver r)
            {
                _r = r;
                // The begin message is sent at construction, so the scope is active as soon as it
                // exists; Dispose sends the end message for the same TMessage.
                r.ReceiveSystemMessage(BeginBufferedDistribution.GetInstance<TMessage>());
            }

            public void Dispose()
            {
                _r.ReceiveSystemMessage(EndBufferedDistribution.GetInstance<TMessage>());
            }
        }
    }
}
