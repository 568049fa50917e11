/*
 * Caches field server URLs by world id and leaves tutorial worlds out: lookups for them miss with
 * a null URL, stores are refused, and removal does nothing. An entry is dropped later if a
 * connection attempt for that world does not succeed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Belsavio.Field.DataModels;
using GeneratedCommon.Tasks;
using System.Threading.Tasks;

namespace Belsavio.Models.Field
{
    class FieldServerUrlCache
    {
        readonly Dictionary<Int32, String> _fieldServerUrlCache = new Dictionary<Int32, String>();

        public Boolean TryGetUrl(Int32 worldId, Boolean isTutorialWorld, out String fieldServerUrl)
        {
            fieldServerUrl = null;
            return !isTutorialWorld && _fieldServerUrlCache.TryGetValue(worldId, out fieldServerUrl);
        }

        public Boolean TrySetUrl(Int32 worldId, Boolean isTutorialWorld, String fieldServerUrl)
        {
            if (isTutorialWorld) return false;
            // Overwrites any URL already stored for this world.
            _fieldServerUrlCache[worldId] = fieldServerUrl;
            return true;
        }

        /// <summary>
        /// Returns at once; once WaitConnectAsync ends, the continuation removes the entry if the
        /// task faulted or was cancelled, and keeps it if the task ran to completion.
        /// </summary>
        public void RemoveUrlIfConnectionFailed(Int32 worldId, Boolean isTutorialWorld, FieldObjectUpdater updater, CancellationToken ct)
        {
            if (isTutorialWorld) return;
            updater.WaitConnectAsync(ct).Then(t =>
            {
                if (t.Status == TaskStatus.RanToCompletion) return;
                _fieldServerUrlCache.Remove(worldId);
            }).FireAndForget();
        }

        public void Clear()
        {
            _fieldServerUrlCache.Clear();
        }
    }
}
