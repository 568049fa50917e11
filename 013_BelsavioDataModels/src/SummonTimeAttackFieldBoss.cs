/*
 * Defines the request and response structs for summoning a time-attack field boss. The request
 * carries two ints, a ranking event slot id and an event id, and exposes them by index both boxed
 * and as Numbers. The response wraps one FieldDetailFieldBoss, and it only forwards a
 * SyncRepository or MasterRepository to that boss. Both structs register their single or paired
 * fields with TypeRepository, using a factory that returns a boxed default value.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Because this is a struct, calling the explicit interface members through an interface
    /// reference acts on a boxed copy. Values written with Set or SetNumber are therefore only
    /// visible through that same boxed object, not in an unboxed local.
    /// </summary>
    public struct SummonTimeAttackFieldBossRequest:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int RankingEventSlotId { get; set; }        
        public int RankingEventEventId { get; set; }        
        public SummonTimeAttackFieldBossRequest(int rankingEventSlotId, int rankingEventEventId)
        {
            this.RankingEventSlotId = rankingEventSlotId;
            this.RankingEventEventId = rankingEventEventId;
        }
        static SummonTimeAttackFieldBossRequest()
        {
            // The factory returns default boxed as object, with both ids at 0, so the fill-by-Set
            // path works on that box.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SummonTimeAttackFieldBossRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SummonTimeAttackFieldBossRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "ranking_event_slot_id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "ranking_event_event_id", 1, true) }, -953624322, () => (object)default(Belsavio.DataModels.SummonTimeAttackFieldBossRequest)));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.RankingEventSlotId;
                case 1:
                    return this.RankingEventEventId;
            }
            // Both fields are ints, so null is returned only when the index is unknown.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.RankingEventSlotId;
                case 1:
                    return (global::GeneratedCommon.Serialization.Number)this.RankingEventEventId;
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Unboxing casts: each case needs a boxed int, and any other index is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.RankingEventSlotId = (int)value;
                    break;
                case 1:
                    this.RankingEventEventId = (int)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.RankingEventSlotId = (int)value;
                    break;
                case 1:
                    this.RankingEventEventId = (int)value;
                    break;
            }
        }
    }

    /// <summary>
    /// Implements IDependent twice, once per repository type, so a caller must cast to the matching
    /// interface to choose which repository is passed on.
    /// </summary>
    public struct SummonTimeAttackFieldBossResponse:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
    {
        public global::Belsavio.DataModels.FieldDetailFieldBoss FieldBoss { get; set; }        
        public SummonTimeAttackFieldBossResponse(global::Belsavio.DataModels.FieldDetailFieldBoss fieldBoss)
        {
            this.FieldBoss = fieldBoss;
        }
        static SummonTimeAttackFieldBossResponse()
        {
            // field_boss is flagged false because it is not numeric, and that is why the numeric
            // accessors have no cases.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SummonTimeAttackFieldBossResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SummonTimeAttackFieldBossResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.FieldDetailFieldBoss), "field_boss", 0, false) }, 990539861, () => (object)default(Belsavio.DataModels.SummonTimeAttackFieldBossResponse)));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.FieldBoss;
            }
            return null;
        }
        /// <summary>
        /// There is no numeric field, so every index, including 0, returns the default Number.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.FieldBoss = (global::Belsavio.DataModels.FieldDetailFieldBoss)value;
                    break;
            }
        }
        /// <summary>
        /// The switch has no cases, so every call is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
        /// <summary>
        /// The struct stores neither repository itself; it passes each one straight to FieldBoss,
        /// and nothing happens when FieldBoss is null.
        /// </summary>
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.SyncRepository>.SetRepository(Belsavio.DataModels.SyncRepository repository)
        {
            if (this.FieldBoss != null) this.FieldBoss.SetRepository(repository);
        }
        /// <summary>
        /// This is the MasterRepository counterpart of the method above. A FieldBoss assigned after
        /// either call will not have received that repository.
        /// </summary>
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            if (this.FieldBoss != null) this.FieldBoss.SetRepository(repository);
        }
    }
}
