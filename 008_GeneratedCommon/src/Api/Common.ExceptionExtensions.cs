/*
 * Classifies exceptions for retry decisions and lifts an ApplicationError into an
 * ApplicationException. An AggregateException is judged by recursing into all of its inner
 * exceptions, so nested aggregates are unwrapped to any depth.
 */
using System;
using System.Linq;

namespace GeneratedCommon.Api
{
    public static class ExceptionExtensions
    {
        public static ApplicationException ToException(this ApplicationError error)
        {
            if (error == null) { return null; }
            return new ApplicationException(error, null);
        }

        /// <summary>
        /// True for a TimeoutException, a NetworkClientException whose CanRetry is set, an
        /// ApplicationException of type Retry, or an aggregate whose inner exceptions all qualify;
        /// null gives false because every type test fails.
        /// </summary>
        public static bool IsTimeout(this Exception e)
        {
            if (e is TimeoutException)
            {
                return true;
            }
            var ne = e as NetworkClientException;
            if (ne != null && ne.CanRetry)
            {
                return true;
            }
            var ae = e as AggregateException;
            if (ae != null)
            {
                return ae.IsTimeout();
            }
            var ge = e as ApplicationException;
            if (ge != null)
            {
                if (ge.Type == ApplicationErrorType.Retry)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsTimeout(this AggregateException a)
        {
            // All returns true on an empty sequence, so an aggregate with no inner exceptions
            // counts as a timeout, and likewise as ErrorNone below.
            return a.InnerExceptions.All(x => x.IsTimeout());
        }

        public static bool IsErrorNone(this Exception e)
        {
            var ae = e as AggregateException;
            if (ae != null)
            {
                return ae.IsErrorNone();
            }
            var ge = e as ApplicationException;
            if (ge == null) { return false; }
            return ge.Type == ApplicationErrorType.None;
        }

        private static bool IsErrorNone(this AggregateException a)
        {
            return a.InnerExceptions.All(x => x.IsErrorNone());
        }
    }
}
