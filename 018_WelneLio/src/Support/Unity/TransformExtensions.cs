/*
 * Adds Transform helpers that destroy every child object, or wait frame by frame until a named
 * child appears.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class TransformExtensions
    {
        public static void DestroyChildren(this Transform t)
        {
            // Destroy is deferred to the end of the frame, so the children are still in the
            // hierarchy while this loop runs.
            var children = from Transform x in t select x.gameObject;
            foreach (var child in children)
            {
                UnityEngine.Object.Destroy(child);
            }
        }
        public static async Task<Transform> FindChildAsync(this UnityEngine.Transform transform, string name, CancellationToken ct)
        {
            // Polls Find once per frame; cancellation ends the loop with TaskCanceledException
            // rather than returning null.
            while (!ct.IsCancellationRequested)
            {
                var target = transform.Find(name);
                if (target != null) return target;
                await TaskHelper.DelayFrame(1);
            }
            throw new TaskCanceledException();
        }
    }
}
