/*
 * Registers handlers that answer requests on a NetworkClient: each event arriving with a given
 * opcode goes to a handler, and its result is sent back under the same opcode. Three overloads
 * fill a missing request or response type with Null and pass their handler to the two-type form,
 * which awaits it and sends the reply.
 */
using System;
using System.Threading.Tasks;
using SystemAsync;

namespace GeneratedCommon.Rts
{
    public static class NetworkClientExtensions
    {
        public static IDisposable AddRoundtripHandler<TRequest, TResponse>(
            this NetworkClient client,
            byte opCode,
            Func<TRequest, Task<TResponse>> handler)
        {
            return client.AddEventReceivedHandler<TRequest>(opCode, async arg =>
            {
                TResponse result = default;

                try
                {
                    var resultOrCancel = await handler(arg).NoThrowOnCancel();

                    // A canceled handler task ends the callback here, so no reply is sent for that
                    // request.
                    if (resultOrCancel.IsCanceled)
                    {
                        return;
                    }

                    result = resultOrCancel.Result;
                }
                catch (Exception ex)
                {
                }

                // The reply reuses the opcode the request arrived on and is typed by TResponse.
                await client.SendAsync(opCode, result, typeof(TResponse), typeof(Null));
            });
        }

        public static IDisposable AddRoundtripHandler<TRequest>(
            this NetworkClient client,
            byte opCode,
            Func<TRequest, Task> handler)
        {
            return AddRoundtripHandler<TRequest, Null>(client, opCode, async x =>
            {
                await handler(x);

                // Returning default(Null) lets a handler with no result still produce a reply once
                // it finishes.
                return default(Null);
            });
        }

        public static IDisposable AddRoundtripHandler<TResponse>(
            this NetworkClient client,
            byte opCode,
            Func<Task<TResponse>> handler)
        {
            return AddRoundtripHandler<Null, TResponse>(client, opCode, async x =>
            {
                return await handler();
            });
        }

        public static IDisposable AddRoundtripHandler(
            this NetworkClient client,
            byte opCode,
            Func<Task> handler)
        {
            return AddRoundtripHandler<Null, Null>(client, opCode, async x =>
            {
                await handler();

                return default(Null);
            });
        }
    }
}
