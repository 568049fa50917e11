/*
 * Carries the result of a next-main-quest request: one SyncDifference for MainQuest. The field is
 * registered with TypeRepository at index 0 and is reached only through the object accessors,
 * because it is not numeric. Either repository is passed into it when it is present, and Items
 * reports it as a single SyncDifferenceItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
/* Schema

{
  type: Complex
  name: NextMainQuestResponse
  namespace: Belsavio.DataModels
  properties: {
    main_quest: SyncDifference<MainQuest>
  }
}
*/
namespace Belsavio.DataModels
{
    public struct NextMainQuestResponse
        : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<MainQuest> MainQuest { get; set; }
        
        public NextMainQuestResponse(
            SyncDifference<MainQuest> mainQuest)
        {
            this.MainQuest = mainQuest;
        }

        static NextMainQuestResponse()
        {
            TypeRepository.Register(typeof(NextMainQuestResponse), new ComplexTypeInfo(typeof(NextMainQuestResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<MainQuest>), "main_quest", 0, false),
            }, 2078527093, () => new NextMainQuestResponse()));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.MainQuest;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            // With no numeric field, every index yields the default Number, and SetNumber below
            // ignores every index.
            switch (index) {
                default: return default;
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    this.MainQuest = (SyncDifference<MainQuest>)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // A null MainQuest is skipped, so passing either repository to an empty response does
            // nothing.
            if (this.MainQuest != null) this.MainQuest.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.MainQuest != null) this.MainQuest.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // An empty response yields no items, and otherwise exactly one item named
                // MainQuest. The iterator reads a copy of the struct captured when Items is read.
                if (this.MainQuest != null) {
                    yield return new SyncDifferenceItem("MainQuest", this.MainQuest);
                }
            }
        }
    }
}
