/*
 * Describes a create-soldier quest completion that carries one Soldier object rather than numeric
 * values. It registers a single non-numeric field, so the object accessor exposes the soldier at
 * index 0 while the number accessor has nothing to read or write. Both repository setters store
 * the repository and pass it on to the soldier, if one is set at that moment.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionCreateSoldier : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.CreateSoldier;
        public Soldier Soldier { get; set; }
        public QuestCompletionCreateSoldier() { }
        public QuestCompletionCreateSoldier(Soldier soldier)
        {
            this.Soldier = soldier;
        }
        static QuestCompletionCreateSoldier()
        {
            TypeRepository.Register(typeof (QuestCompletionCreateSoldier), new MergedChildTypeInfo(typeof (QuestCompletionCreateSoldier), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (Soldier), "soldier", 0, false)
            }, 337244424, (Func<object>)(() => (object)new QuestCompletionCreateSoldier()), new int?(7), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            // Folds every nonzero index into -1 so only 0 can match; index 5, for example, becomes
            // -1 and returns null.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return this.Soldier;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // There is no case because the soldier has no numeric form, so every index returns a
            // default Number.
            switch (index != 0 ? -1 : 0)
            {
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    this.Soldier = (Soldier)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Left empty, so numeric writes are ignored for all indexes.
            switch (index != 0 ? -1 : 0)
            {
            }
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            // A soldier assigned after this call does not receive the repository, so Soldier must
            // be set before SetRepository runs for the soldier to be wired.
            if (this.Soldier == null)
                return;
            ((object)this.Soldier).SetRepository<SyncRepository>(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Same ordering rule as the SyncRepository setter: only a soldier already present gets
            // the master repository.
            if (this.Soldier == null)
                return;
            ((object)this.Soldier).SetRepository<MasterRepository>(repository);
        }
    }
}
