using System;
using System.Threading;

namespace GeneratedCommon.ApplicationModel
{
    /// <summary>
    /// The running application: where errors that no caller handles are reported.
    /// </summary>
    public class Application
    {
        public static Application Current { get; } = new Application();

        public SynchronizationContext SynchronizationContext { get; private set; }

        public void SetSynchronizationContext(SynchronizationContext context) => SynchronizationContext = context;

        public void ReportUnhandledException(Exception ex) => Console.Error.WriteLine(ex);
    }
}
