/*
 * Maps an exact message type to one handler, wrapped as a function from the base message type to a
 * Task. Each setter casts the message back to T, replaces any earlier handler for T, and removes
 * it when given null. The response forms assign the handler's result to the message's Response
 * once it is available; synchronous handlers are wrapped in async lambdas, so their exceptions
 * surface through the returned Task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaskInteraction
{
    public class Listener<TMessage>
    {
        private Dictionary<Type, Func<TMessage, Task>> _handlers = new Dictionary<Type, Func<TMessage, Task>>();

        public Func<TMessage, Task> GetHandler(Type t)
        {
            Func<TMessage, Task> handler;
            if (_handlers.TryGetValue(t, out handler))
                return handler;
            return null;
        }

        public void SetAsyncHandler<T>(Func<T, Task> handler) where T : TMessage
        {
            if (handler == null)
                _handlers.Remove(typeof(T));
            else
                _handlers[typeof(T)] = p => handler((T)p);
        }

        public void SetAsyncHandler<T, TResult>(Func<T, Task<TResult>> handler) where T : TMessage, IResponsiveMessage<TResult>
        {
            if (handler == null)
                _handlers.Remove(typeof(T));
            else
                _handlers[typeof(T)] = async p => ((T)p).Response = await handler((T)p);
        }

        public void SetHandler<T>(Action<T> handler) where T : TMessage
        {
            if (handler == null)
                _handlers.Remove(typeof(T));
            else
                _handlers[typeof(T)] = async p => handler((T)p);
        }

        public void SetHandler<T, TResult>(Func<T, TResult> handler) where T:TMessage, IResponsiveMessage<TResult>
        {
            if (handler == null)
                _handlers.Remove(typeof(T));
            else
                _handlers[typeof(T)] = async p => ((T)p).Response = handler((T)p);
        }
    }
}
