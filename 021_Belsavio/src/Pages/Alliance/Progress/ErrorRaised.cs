/*
 * Progress message that carries an exception, set once at construction.
 */
using System;

namespace Belsavio.Pages.Alliance.Progress
{
    public class ErrorRaised : IAllianceGiftAcquisitionProgress
    {
        public Exception Exception { get; private set; }

        public ErrorRaised(Exception ex)
        {
            Exception = ex;
        }
    }
}
