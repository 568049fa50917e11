/*
 * Carries the server's time as a SyncDifference<DateTimeOffset> in a serializable record. The
 * static constructor registers its single field, server_time, with TypeRepository at index 0. Get
 * and Set address that field by the same index, and Items reports it as one named difference item.
 */
using GeneratedCommon.Serialization;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public struct SynchronizeTimeResponse :
        IRecordAccessor,
        IRecordNumberAccessor,
        ISyncDifferenceResponse
    {
        public SyncDifference<DateTimeOffset> ServerTime
        {
            get;
            set;
        }

        public SynchronizeTimeResponse(SyncDifference<DateTimeOffset> serverTime)
        {
            ServerTime = serverTime;
        }

        static SynchronizeTimeResponse()
        {
            // The factory yields a default instance with ServerTime unset; Set at index 0 then
            // fills it.
            TypeRepository.Register(typeof(SynchronizeTimeResponse), new ComplexTypeInfo(typeof(SynchronizeTimeResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifference<DateTimeOffset>), "server_time", 0, false),
                },
                2040285085, () => new SynchronizeTimeResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ServerTime;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A value of another type throws InvalidCastException; indexes other than 0
                    // are silently ignored.
                    ServerTime = (SyncDifference<DateTimeOffset>)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Yields nothing when ServerTime is null, otherwise exactly one item labelled
                // "ServerTime" that holds the whole difference; the check runs only when the
                // sequence is enumerated.
                if (ServerTime != null)
                {
                    yield return new SyncDifferenceItem(nameof(ServerTime), ServerTime);
                }
            }
        }
    }
}
