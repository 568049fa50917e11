/*
 * Describes the use-consumable kind of mission completion: the inherited RequiredPoint, a required
 * consumable master id and an optional all-variations flag. A static constructor registers the
 * three fields with TypeRepository at indices 0 to 2, and the explicit accessors read and write
 * them by those indices. The type also accepts a MasterRepository through IDependent.
 * ConsumableMaster turns the id into a ConsumableMaster record through the base class's
 * MasterRepository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
/* Schema

{
  type: Composite
  name: MissionCompletionUseConsumable
  namespace: Belsavio.DataModels
  base: MissionCompletion
  discriminator: UseConsumable
  properties: {
    consumable_master_id: int
    allow_all_variations: bool?
  }
  dependency relationships: {
    ConsumableMaster: {
      condition: "$.consumable_master_id"
      multiplicity: zero_or_one
    }
  }
}
*/
namespace Belsavio.DataModels
{
    public class MissionCompletionUseConsumable
        : MissionCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override MissionCompletionType Discriminator => MissionCompletionType.UseConsumable;
        
        public Int32 ConsumableMasterId { get; set; }
        public Boolean? AllowAllVariations { get; set; }
        
        public MissionCompletionUseConsumable() { }

        public MissionCompletionUseConsumable(
            Int64 requiredPoint,
            Int32 consumableMasterId,
            Boolean? allowAllVariations)
        {
            this.RequiredPoint = requiredPoint;
            this.ConsumableMasterId = consumableMasterId;
            this.AllowAllVariations = allowAllVariations;
        }

        static MissionCompletionUseConsumable()
        {
            TypeRepository.Register(typeof(MissionCompletionUseConsumable), new MergedChildTypeInfo(typeof(MissionCompletionUseConsumable), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int64), "required_point", 0, true),
                new RecordFieldInfo(typeof(Int32), "consumable_master_id", 1, true),
                new RecordFieldInfo(typeof(Boolean?), "allow_all_variations", 2, true),
            }, 82791574, () => new MissionCompletionUseConsumable(), 8));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.RequiredPoint;
                // The id is not nullable, so index 1 always returns a boxed Int32. The flag at
                // index 2 returns null when it is unset.
                case 1: return this.ConsumableMasterId;
                case 2: return this.AllowAllVariations;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int64)this.RequiredPoint;
                case 1: return (Int32)this.ConsumableMasterId;
                case 2: return (Boolean?)this.AllowAllVariations;
                default: return default;
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    this.RequiredPoint = (Int64)value;
                    break;
                case 1:
                    // Unlike the nullable fields, a null value here throws NullReferenceException
                    // on unboxing, because the id is a non-nullable Int32.
                    this.ConsumableMasterId = (Int32)value;
                    break;
                case 2:
                    this.AllowAllVariations = (Boolean?)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                case 0:
                    this.RequiredPoint = (Int64)value;
                    break;
                case 1:
                    this.ConsumableMasterId = (Int32)value;
                    break;
                case 2:
                    this.AllowAllVariations = (Boolean?)value;
                    break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Stores the repository in the inherited _masters field without checking it, and a
            // later call replaces it.
            this._masters = repository;
        }
        /// <summary>
        /// The record is looked up on every read and never cached, using the current
        /// ConsumableMasterId, so changing the id changes what this returns. With id 42 it calls
        /// GetConsumable(42).
        /// </summary>
        public ConsumableMaster ConsumableMaster => this.MasterRepository.GetConsumable(ConsumableMasterId);
    }
}
