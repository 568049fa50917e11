/*
 * Defines a chat client as error and message streams, plus a connection flag and a retry count
 * that each have a change stream, and a Disconnect that Dispose also requires.
 */
using System;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;
using LibMrs;
using ChatService.Shared;

namespace ChatService.Client
{
    public interface IChatClient : IDisposable
    {
        IObservable<Exception> Error { get; }
        IObservable<ChatMessage[]> MessageReceived { get; }
        bool IsConnected { get; }
        IObservable<bool> IsConnectedChanged { get; }
        int RetryCount { get; }
        IObservable<int> RetryCountChanged { get; }

        void Disconnect();
    }
}
