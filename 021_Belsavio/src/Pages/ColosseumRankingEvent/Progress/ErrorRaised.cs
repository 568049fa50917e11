/*
 * Progress variant that carries an exception as an IColosseumRankingEventProgress result.
 */
using System;

namespace Belsavio.Pages.ColosseumRankingEvent.Progress
{
    public class ErrorRaised : IColosseumRankingEventProgress
    {
        public ErrorRaised(Exception ex)
        {
            Exception = ex;
        }

        public Exception Exception { get; private set; }
    }
}
