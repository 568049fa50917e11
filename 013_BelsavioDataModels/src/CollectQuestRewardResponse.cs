/*
 * Holds, as a value type, an array of quests and a set of sync differences, and exposes both by
 * position through the reflection accessors. Neither field is numeric, so the Number accessors do
 * nothing. Repository injection passes the master repository to both fields and the sync
 * repository to Sync only. Items exposes the sync difference entries to generic response handling.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public struct CollectQuestRewardResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public Quest[] Quests { get; set; }

        public SyncDifferences Sync { get; set; }

        public CollectQuestRewardResponse(Quest[] quests, SyncDifferences sync)
        {
            this.Quests = quests;
            this.Sync = sync;
        }

        static CollectQuestRewardResponse()
        {
            // Both fields carry false as their boolean, which matches the empty switches in
            // GetNumber and SetNumber.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CollectQuestRewardResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.CollectQuestRewardResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.Quest[]), "quests", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 1, false) }, 1268541037, () => new Belsavio.DataModels.CollectQuestRewardResponse(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.Quests;
                case 1:
                    return this.Sync;
            }
            return null;
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // No field is numeric, so every index falls through to the default Number.
            switch(index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    this.Quests = (global::Belsavio.DataModels.Quest[])value;
                    break;
                case 1:
                    this.Sync = (global::Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
            }
        }

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Quests are not given the sync repository; only Sync receives it.
            if(this.Sync!=null)this.Sync.SetRepository(repository);
        }

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Null fields are skipped, so a response read without quests or sync gets no
            // repository for them and raises no exception here.
            if(this.Quests!=null)this.Quests.SetRepository(repository);
            if(this.Sync!=null)this.Sync.SetRepository(repository);
        }

        global::System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // The getter is an iterator, so nothing runs until enumeration starts, and a null
                // Sync yields an empty sequence instead of throwing.
                if(this.Sync!=null)
                    foreach(var item in this.Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
