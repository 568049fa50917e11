/*
 * Describes the looted-resource kind of mission completion: the RequiredPoint inherited from
 * MissionCompletion plus an optional resource type. A static constructor registers a two-field
 * table with TypeRepository, and the explicit IRecordAccessor and IRecordNumberAccessor members
 * read and write the same fields by index. The table's indices and the switch cases must stay in
 * step: index 0 is RequiredPoint and index 1 is ResourceType. Any other index reads as null or
 * default, and a write to it is ignored.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
/* Schema

{
  type: Composite
  name: MissionCompletionLootedResource
  namespace: Belsavio.DataModels
  base: MissionCompletion
  discriminator: LootedResource
  properties: {
    resource_type: ResourceType?
  }
}
*/
namespace Belsavio.DataModels
{
    public class MissionCompletionLootedResource
        : MissionCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override MissionCompletionType Discriminator => MissionCompletionType.LootedResource;
        
        public ResourceType? ResourceType { get; set; }
        
        public MissionCompletionLootedResource() { }

        public MissionCompletionLootedResource(
            Int64 requiredPoint,
            ResourceType? resourceType)
        {
            this.RequiredPoint = requiredPoint;
            this.ResourceType = resourceType;
        }

        static MissionCompletionLootedResource()
        {
            // Registration runs once, when the runtime first initializes the type. The factory
            // lambda gives the repository a blank instance that Set can then fill by index.
            TypeRepository.Register(typeof(MissionCompletionLootedResource), new MergedChildTypeInfo(typeof(MissionCompletionLootedResource), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int64), "required_point", 0, true),
                new RecordFieldInfo(typeof(ResourceType?), "resource_type", 1, true),
            }, 995653417, () => new MissionCompletionLootedResource(), 9));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.RequiredPoint;
                case 1: return this.ResourceType;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int64)this.RequiredPoint;
                case 1: return (Int32?)this.ResourceType;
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
                    this.ResourceType = (ResourceType?)value;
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
                    // The Number is converted to a nullable int first and then to the enum, so a
                    // null Int32? yields a null ResourceType. A Number holding 3 becomes
                    // (ResourceType)3, and GetNumber above performs the reverse cast.
                    this.ResourceType = (ResourceType?)(Int32?)value;
                    break;
            }
        }
    }
}
