/*
 * Streams of API client messages as requests go out and responses return.
 */
using System;

namespace GeneratedCommon.Api
{
    public interface IMessageChannel
    {
        IObservable<ApiClientMessage> Requesting { get; }
        IObservable<ApiClientMessage> Responded { get; }
    }
}
