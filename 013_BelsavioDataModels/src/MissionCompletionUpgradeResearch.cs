/*
 * Describes the upgrade-research kind of mission completion: the inherited RequiredPoint plus two
 * optional ids, one for an ability tree and one for an ability node. The static constructor
 * registers a three-field table with TypeRepository. Its indices 0, 1 and 2 are the ones every
 * switch below uses, so adding a field means changing the table and all four accessors together.
 * The type also takes a MasterRepository through IDependent and keeps it in the inherited _masters
 * field.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
/* Schema

{
  type: Composite
  name: MissionCompletionUpgradeResearch
  namespace: Belsavio.DataModels
  base: MissionCompletion
  discriminator: UpgradeResearch
  properties: {
    ability_tree_master_id: int?
    ability_node_master_id: int?
  }
}
*/
namespace Belsavio.DataModels
{
    public class MissionCompletionUpgradeResearch
        : MissionCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override MissionCompletionType Discriminator => MissionCompletionType.UpgradeResearch;
        
        public Int32? AbilityTreeMasterId { get; set; }
        public Int32? AbilityNodeMasterId { get; set; }
        
        public MissionCompletionUpgradeResearch() { }

        public MissionCompletionUpgradeResearch(
            Int64 requiredPoint,
            Int32? abilityTreeMasterId,
            Int32? abilityNodeMasterId)
        {
            this.RequiredPoint = requiredPoint;
            this.AbilityTreeMasterId = abilityTreeMasterId;
            this.AbilityNodeMasterId = abilityNodeMasterId;
        }

        static MissionCompletionUpgradeResearch()
        {
            // The field order here is the index order. Reordering it without also changing the
            // switches would make indexed reads and writes land on the wrong property.
            TypeRepository.Register(typeof(MissionCompletionUpgradeResearch), new MergedChildTypeInfo(typeof(MissionCompletionUpgradeResearch), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int64), "required_point", 0, true),
                new RecordFieldInfo(typeof(Int32?), "ability_tree_master_id", 1, true),
                new RecordFieldInfo(typeof(Int32?), "ability_node_master_id", 2, true),
            }, -1703880745, () => new MissionCompletionUpgradeResearch(), 2));
        }

        /// <summary>
        /// Nullable ids are returned boxed, so an unset id gives null, the same result as an
        /// unknown index.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.RequiredPoint;
                case 1: return this.AbilityTreeMasterId;
                case 2: return this.AbilityNodeMasterId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int64)this.RequiredPoint;
                case 1: return (Int32?)this.AbilityTreeMasterId;
                case 2: return (Int32?)this.AbilityNodeMasterId;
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
                    // A null value unboxes to a null Int32? and clears the id, while a boxed Int64
                    // throws InvalidCastException.
                    this.AbilityTreeMasterId = (Int32?)value;
                    break;
                case 2:
                    this.AbilityNodeMasterId = (Int32?)value;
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
                    this.AbilityTreeMasterId = (Int32?)value;
                    break;
                case 2:
                    this.AbilityNodeMasterId = (Int32?)value;
                    break;
            }
        }

        /// <summary>
        /// This only stores the repository and performs no lookup. A later call replaces the
        /// earlier repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
    }
}
