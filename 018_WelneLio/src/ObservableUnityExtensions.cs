/*
 * Filters an observable so only the first value in each Unity frame passes and later values in
 * that frame are dropped.
 */
using System;
using System.Reactive.Linq;
using UnityEngine;

namespace WelneLio
{
    public static class ObservableUnityExtensions
    {
        public static IObservable<T> ThrottleOnSameFrame<T>(this IObservable<T> x)
        {
            // Starting at int.MinValue lets the first value always pass.
            int lastInvokeFrame = int.MinValue;
            return Observable.Create<T>(y => x.Subscribe(arg =>
            {
                var frameCount = Time.frameCount;
                if (frameCount == lastInvokeFrame) return;
                y.OnNext(arg);

                lastInvokeFrame = frameCount;
            }));
        }
    }
}
