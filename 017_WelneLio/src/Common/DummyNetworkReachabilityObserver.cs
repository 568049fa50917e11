/*
 * A reachability observer whose change stream never emits or completes, and whose disposal does
 * nothing.
 */
using System;
using System.Reactive.Linq;

namespace WelneLio.Common
{
  public class DummyNetworkReachabilityObserver : INetworkReachabilityObserver
  {
    public IObservable<NetworkReachability> NetworkReachabilityChanged => Observable.Never<NetworkReachability>();

    public void Dispose() { }
  }
}
