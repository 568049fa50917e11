/*
 * Polls Unity's internet reachability at a fixed interval and exposes changes as an observable of
 * the library's own NetworkReachability values.
 */
using WelneLio.Common;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using UnityEngine;
using NetworkReachability = WelneLio.Common.NetworkReachability;

namespace WelneLio.Unity.Common
{
    public class NetworkReachabilityObserver : INetworkReachabilityObserver, IDisposable
    {
        public NetworkReachabilityObserver(
            TimeSpan observationInterval,
            SynchronizationContext mainThread
        )
        {
            // Ticks are moved onto mainThread so Application.internetReachability is read there;
            // the first reading arrives one interval after subscription.
            var interval = Observable.Interval(observationInterval).ObserveOn(mainThread);

            // UnityEngine.NetworkReachabilityをなるべく直に触りたくない。
            NetworkReachabilityChanged =
                interval.Select(_ => GetNetworkReachability())
                    .DistinctUntilChanged()
                    .Publish()
                    .RefCount();
        }

        static NetworkReachability GetNetworkReachability()
        {
            switch (Application.internetReachability)
            {
                case UnityEngine.NetworkReachability.NotReachable:
                    return NetworkReachability.NotReachable;
                case UnityEngine.NetworkReachability.ReachableViaCarrierDataNetwork:
                    return NetworkReachability.Mobile;
                case UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork:
                    return NetworkReachability.Wifi;
                default:
                    // An unmapped value throws inside Select, which ends the shared sequence with
                    // an error.
                    throw new NotSupportedException(Application.internetReachability.ToString());
            }
        }

        public IObservable<NetworkReachability> NetworkReachabilityChanged { get; }

        public void Dispose()
        {
        }
    }
}
