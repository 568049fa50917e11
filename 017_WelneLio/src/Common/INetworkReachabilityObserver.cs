/*
 * Disposable source that pushes network reachability changes: not reachable, mobile or Wi-Fi.
 */
using System;

namespace WelneLio.Common
{
    public interface INetworkReachabilityObserver : IDisposable
    {
        IObservable<NetworkReachability> NetworkReachabilityChanged { get; }
    }

    public enum NetworkReachability
    {
        NotReachable,
        Mobile,
        Wifi
    }
}
