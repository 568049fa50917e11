/*
 * Builds async message handlers that dispatch on the message's type. Each Case pairs a handler
 * with its message type and wraps it to take the base message type and return the base response.
 * Switch indexes those pairs by type and returns one handler that picks a case by the message's
 * runtime type.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using SystemAsync;

namespace TaskLibrary.Channels
{
    public struct TypedAsyncFunc<TMessageBase, TResponseBase>
    {
        public Type Type { get; }
        public AsyncFunc<TMessageBase, TResponseBase> Func { get; }
        TypedAsyncFunc(Type type, AsyncFunc<TMessageBase, TResponseBase> func)
        {
            Type = type;
            Func = func;
        }

        public static TypedAsyncFunc<TMessageBase, TResponseBase> Case<TMessage>(AsyncAction<TMessage> action)
            where TMessage : TMessageBase
        {
            return new TypedAsyncFunc<TMessageBase, TResponseBase>(typeof(TMessage), async (arg, ct) =>
            {
                await action(((TMessage)arg), ct);
                // Action cases have no response, so the caller gets the default of TResponseBase,
                // which is null for a reference type.
                return default(TResponseBase);
            });
        }
        public static TypedAsyncFunc<TMessageBase,TResponseBase> Case<TMessage, TResponse>(AsyncFunc<TMessage,TResponse> action)
            where TMessage : TMessageBase, IResponsiveMessage<TMessage, TResponse>
            where TResponse : TResponseBase
        {
            return new TypedAsyncFunc<TMessageBase, TResponseBase>(typeof(TMessage), async (arg, ct) =>
            {
                return await action(((TMessage)arg), ct);
                
            });
        }

        public static AsyncFunc<TMessageBase, TResponseBase> Switch(params TypedAsyncFunc<TMessageBase, TResponseBase>[] funcs)
        {

            // ToDictionary throws if two cases share a message type.
            var funcsByType = funcs.ToDictionary(x => x.Type, x => x.Func);

            return async (message, ct) =>
            {
                var type = message.GetType();
                // The lookup uses the exact runtime type, so a subclass of a registered type
                // matches no case, and unmatched messages get the default response.
                if (funcsByType.TryGetValue(type, out var func))
                {
                    return await func(message, ct);
                }
                return default(TResponseBase);
            };
        }
    }
}
