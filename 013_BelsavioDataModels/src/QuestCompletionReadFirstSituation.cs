/*
 * Describes a quest completion for reading a first situation entry, identified by a master id. The
 * id is registered as the only record field and is read and written at index 0 through both
 * accessor interfaces. Once SetRepository supplies a MasterRepository, the FirstSituationMaster
 * property looks the id up on each read.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionReadFirstSituation : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.ReadFirstSituation;
        public int FirstSituationMasterId { get; set; }
        public QuestCompletionReadFirstSituation() { }
        public QuestCompletionReadFirstSituation(int firstSituationMasterId)
        {
            FirstSituationMasterId = firstSituationMasterId;
        }
        static QuestCompletionReadFirstSituation()
        {
            TypeRepository.Register(typeof (QuestCompletionReadFirstSituation), new MergedChildTypeInfo(typeof (QuestCompletionReadFirstSituation), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (int), "first_situation_master_id", 0, true)
            }, -547897529, (Func<object>)(() => (object)new QuestCompletionReadFirstSituation()), new int?(15), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            // Nonzero indexes map to -1 and return null.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return this.FirstSituationMasterId;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return (Number)this.FirstSituationMasterId;
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    this.FirstSituationMasterId = (int)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    this.FirstSituationMasterId = (int)value;
                    break;
            }
        }
        /// <summary>
        /// Stores the repository in the inherited _masters field. Unlike the create-soldier
        /// condition, there is no child object to forward it to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
        /// <summary>
        /// The non-nullable id is wrapped in int? for the lookup, so an id of 0 is passed as 0 and
        /// never as null. Nothing is cached between reads.
        /// </summary>
        public FirstSituationMaster FirstSituationMaster => this.MasterRepository.GetFirstSituation(new int?(this.FirstSituationMasterId));
    }
}
