/*
 * Creates an updatable synchronization context and installs it both as the current thread's
 * context and as the application's. It then pumps that context once per Unity frame from Update.
 */
using System;
using System.Threading;
using UnityEngine;
using Application = GeneratedCommon.ApplicationModel.Application;

namespace WelneLio
{
    public class UnitySynchronizationContextUpdaterBehaviour
        : SingletonBehaviour<UnitySynchronizationContextUpdaterBehaviour>
    {
        private UpdatableSynchronizationContext _context;

        protected override void AwakeInternal()
        {
            _context = new UpdatableSynchronizationContext();
            global::System.Threading.SynchronizationContext.SetSynchronizationContext(_context);
            // The same instance is given to the application, so both lookups share one queue.
            Application.Current.SetSynchronizationContext(_context);
        }

        public void Update()
        {
            // Runs once per frame, so work posted to the context is processed at frame rate.
            _context.Update();
        }

        private void OnDestroy()
        {
            Debug.Log("UnitySynchronizationContextUpdaterBehaviour.OnDestroy start: " + _context.Count);
            // Stop is given a callback that logs the remaining count and returns false.
            _context.Stop(() =>
            {
                Debug.Log("UnitySynchronizationContextUpdaterBehaviour.OnDestroy loop: " + _context.Count);
                return false;
            });
        }
    }
}
