/*
 * Response record holding an array of SyncDifference<WarEvent> and one
 * SyncDifference<WorldAbility>, read and written by field index through accessors registered in
 * the static constructor. Repositories arrive through the two SetRepository methods, which forward
 * them to the members that are not null. The Items iterator reports each present member as a
 * labelled sync difference.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Response

    public struct UpdateWarEventResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {

        /// <summary>
        /// WarEvent[]
        /// </summary>
        public SyncDifference<WarEvent>[] WarEvents { get; set; }
        /// <summary>
        /// WorldAbility
        /// </summary>
        public SyncDifference<WorldAbility> WorldAbility { get; set; }
        public UpdateWarEventResponse(SyncDifference<WarEvent>[] warEvents, SyncDifference<WorldAbility> worldAbility)
        {
            this.WarEvents = warEvents;
            this.WorldAbility = worldAbility;
        }
        static UpdateWarEventResponse()
        {
            // Index 0 is war_events and index 1 is world_ability. These numbers must stay in step
            // with the cases in Get and Set, since serializers address fields only by index.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateWarEventResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpdateWarEventResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<WarEvent>[]), "war_events", 0, false)
				, new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<WorldAbility>), "world_ability", 1, false)
			}
, -333910889, ()=>new UpdateWarEventResponse(), null));
        }
        #region IRecordAccessor implementations
        /// <summary>
        /// Index 0 returns the array reference itself, so changes to its elements show through this
        /// struct. Indexes other than 0 and 1 return null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WarEvents;
                case 1: return WorldAbility;
            }
            return null;
        }

        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        /// <summary>
        /// Casts must match exactly: a SyncDifference&lt;WorldAbility&gt; passed at index 0 throws
        /// InvalidCastException. Null is accepted for both reference-typed members. Through the
        /// interface, the write lands on the boxed copy.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WarEvents = (SyncDifference<WarEvent>[])value; break;
                case 1: WorldAbility = (SyncDifference<WorldAbility>)value; break;
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        #endregion
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (WarEvents != null) WarEvents.SetRepository(repository);
            if (WorldAbility != null) WorldAbility.SetRepository(repository);
        }

        /// <summary>
        /// Only WorldAbility is given the master repository here; WarEvents receives a repository
        /// only through the SyncRepository overload.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (WorldAbility != null) WorldAbility.SetRepository(repository);
        }

        /// <summary>
        /// Yields up to two items in field order, WarEvents first. An empty array is still yielded,
        /// because only null is checked.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {get{
            if (WarEvents != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("WarEvents", WarEvents);
            if (WorldAbility != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("WorldAbility", WorldAbility);
        }
        }
    }
    #endregion
}
