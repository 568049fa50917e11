/*
 * Declares the request and response records for placing a building, and registers each field
 * layout with TypeRepository when the runtime initializes the type. All three request fields are
 * flagged numeric. They can be reached as objects through IRecordAccessor and as Number values
 * through IRecordNumberAccessor, keyed by the same 0 to 2 indexes as the registration. The
 * response only wraps a SyncDifferences value, hands repositories to it and enumerates its sync
 * difference items.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
#pragma warning disable CS1591
namespace Belsavio.DataModels
{
    /// <summary>
    /// Every property is numeric, so Get/Set and GetNumber/SetNumber have identical cases. A
    /// non-numeric field added later would be left out of the Number pair, as the other records in
    /// this namespace do.
    /// </summary>
    public struct CreateBuildingRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int PlaceId { get; set; }

        public int MasterId { get; set; }

        public bool Instantly { get; set; }

        public CreateBuildingRequest(
            int placeId,
            int masterId,
            bool instantly)
        {
            this.PlaceId = placeId;
            this.MasterId = masterId;
            this.Instantly = instantly;
        }

        static CreateBuildingRequest()
        {
            TypeRepository.Register(typeof(CreateBuildingRequest), new ComplexTypeInfo(
                typeof(CreateBuildingRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"place_id", 0, true),
                    new RecordFieldInfo(typeof(int), @"master_id", 1, true),
                    new RecordFieldInfo(typeof(bool), @"instantly", 2, true),
                },
                -954318906,
                () => new CreateBuildingRequest()));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.PlaceId;
                case 1:
                    return this.MasterId;
                case 2:
                    return this.Instantly;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.PlaceId;
                case 1:
                    return this.MasterId;
                case 2:
                    // The bool goes out as a Number just like the ints, which matches the true
                    // flag given to instantly in the registration.
                    return this.Instantly;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.PlaceId = (int)value;
                    break;
                case 1:
                    this.MasterId = (int)value;
                    break;
                case 2:
                    // Unboxing requires exactly a boxed bool. A null or a boxed int throws
                    // InvalidCastException.
                    this.Instantly = (bool)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.PlaceId = (int)value;
                    break;
                case 1:
                    this.MasterId = (int)value;
                    break;
                case 2:
                    // Here the Number is converted to bool, whereas the object path above unboxes.
                    // Both paths end in the same property.
                    this.Instantly = (bool)value;
                    break;
            }
        }
    }
    /// <summary>
    /// Only the sync field is registered, at index 0. Since it isn't numeric, GetNumber always
    /// returns default(Number) and SetNumber ignores every index.
    /// </summary>
    public struct CreateBuildingResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public CreateBuildingResponse(
            SyncDifferences sync)
        {
            this.Sync = sync;
        }

        static CreateBuildingResponse()
        {
            TypeRepository.Register(typeof(CreateBuildingResponse), new ComplexTypeInfo(
                typeof(CreateBuildingResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifferences), @"sync", 0, false),
                },
                -609892427,
                () => new CreateBuildingResponse()));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Sync;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Sync = (SyncDifferences)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        /// <summary>
        /// A null Sync is skipped, so the call succeeds on a response with no sync data. Both
        /// repository kinds go to this single member.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }

        /// <summary>
        /// Deferred: Sync is checked only when enumeration begins, on a copy of the struct taken
        /// when the getter is called. A null Sync yields no items.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                {
                    foreach (var item in this.Sync.GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
