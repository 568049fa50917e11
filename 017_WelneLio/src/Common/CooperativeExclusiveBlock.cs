/*
 * Each Enter cancels the previous caller's linked token and becomes current; disposing the
 * returned handle disposes its own source and clears the current slot only if no newer caller
 * replaced it.
 */
using System;
using System.Threading;

namespace WelneLio.Common
{
  public class CooperativeExclusiveBlock
  {
    public (CancellationToken, IDisposable) Enter(CancellationToken ct)
    {
      CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
      lock (_sync)
      {
        _old?.Cancel();
        _old = cts;
      }
      return (cts.Token, new SystemAsync.ActionDisposable(() =>
      {
        lock (_sync)
        {
          cts.Dispose();
          if (cts == _old) _old = null;
        }
      }));
    }
    private CancellationTokenSource _old = null;
    private object _sync = new object();
  }
}
