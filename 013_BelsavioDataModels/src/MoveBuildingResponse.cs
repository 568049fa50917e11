/*
 * Carries the result of a move-building request: an array of building-outline differences and a
 * SyncDifferences bundle for quest rewards. Both fields are registered with TypeRepository and
 * reached by index, but neither is numeric, so the number accessors do nothing. The two
 * SetRepository methods pass a SyncRepository or a MasterRepository into whichever parts are
 * present. Items flattens both parts into one sequence of SyncDifferenceItem entries.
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
  name: MoveBuildingResponse
  namespace: Belsavio.DataModels
  properties: {
    building_outlines: [ SyncDifference<BuildingOutline> ]
    quest_rewards: SyncDifferences
  }
}
*/
namespace Belsavio.DataModels
{
    public struct MoveBuildingResponse
        : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<BuildingOutline>[] BuildingOutlines { get; set; }
        public SyncDifferences QuestRewards { get; set; }
        
        public MoveBuildingResponse(
            SyncDifference<BuildingOutline>[] buildingOutlines,
            SyncDifferences questRewards)
        {
            this.BuildingOutlines = buildingOutlines;
            this.QuestRewards = questRewards;
        }

        static MoveBuildingResponse()
        {
            TypeRepository.Register(typeof(MoveBuildingResponse), new ComplexTypeInfo(typeof(MoveBuildingResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<BuildingOutline>[]), "building_outlines", 0, false),
                new RecordFieldInfo(typeof(SyncDifferences), "quest_rewards", 1, false),
            }, -2018156869, () => new MoveBuildingResponse()));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.BuildingOutlines;
                case 1: return this.QuestRewards;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            // No field is numeric, so every index returns the default Number.
            switch (index) {
                default: return default;
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    this.BuildingOutlines = (SyncDifference<BuildingOutline>[])value;
                    break;
                case 1:
                    this.QuestRewards = (SyncDifferences)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            // Every index is ignored here, because no field is numeric.
            switch (index) {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Null parts are skipped, so a response that lacks either field can still be given a
            // repository. The MasterRepository overload below does the same.
            if (this.BuildingOutlines != null) this.BuildingOutlines.SetRepository(repository);
            if (this.QuestRewards != null) this.QuestRewards.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.BuildingOutlines != null) this.BuildingOutlines.SetRepository(repository);
            if (this.QuestRewards != null) this.QuestRewards.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            // The getter is an iterator inside a struct, so it works on a copy of the struct taken
            // when Items is read. Nothing runs until the sequence is enumerated.
            get
            {
                // The outline array is yielded whole as one item named BuildingOutlines. The quest
                // rewards are expanded into whatever items GetSyncDifferenceItems produces, so
                // their names come from SyncDifferences.
                if (this.BuildingOutlines != null) {
                    yield return new SyncDifferenceItem("BuildingOutlines", this.BuildingOutlines);
                }
                if (this.QuestRewards != null) {
                    foreach (var item in this.QuestRewards.GetSyncDifferenceItems()) yield return item;
                }
            }
        }
    }
}
