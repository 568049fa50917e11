/*
 * Describes a quest completion of the craft-equipment kind, holding an optional equipment master
 * id and a minimum grade. The static constructor registers the type's two record fields and a
 * factory with TypeRepository. The explicit IRecordAccessor and IRecordNumberAccessor members read
 * and write those same fields by the indexes used in that registration. Once a MasterRepository is
 * handed in through SetRepository, the EquipmentMaster property resolves the id to a master entry.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionCraftEquipment : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.CraftEquipment;
        public int? EquipmentMasterId { get; set; }
        public int MinGrade { get; set; }
        public QuestCompletionCraftEquipment() { }
        public QuestCompletionCraftEquipment(int? equipmentMasterId, int minGrade)
        {
            EquipmentMasterId = equipmentMasterId;
            MinGrade = minGrade;
        }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// registration does not exist until the type is touched. Field indexes 0 and 1 here must
        /// stay in step with the switch cases below.
        /// </summary>
        static QuestCompletionCraftEquipment()
        {
            TypeRepository.Register(typeof (QuestCompletionCraftEquipment), new MergedChildTypeInfo(typeof (QuestCompletionCraftEquipment), new RecordFieldInfo[2]
            {
                new RecordFieldInfo(typeof (int?), "equipment_master_id", 0, true),
                new RecordFieldInfo(typeof (int), "min_grade", 1, true)
            }, -194678616, (Func<object>)(() => (object)new QuestCompletionCraftEquipment()), new int?(14), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.EquipmentMasterId;
                case 1:
                    return this.MinGrade;
                default:
                    // Any index other than 0 or 1 yields null rather than throwing.
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.EquipmentMasterId;
                case 1:
                    return (Number)this.MinGrade;
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing null gives a null id, while a boxed value of another type, such as
                    // a long, throws InvalidCastException.
                    this.EquipmentMasterId = (int?)value;
                    break;
                case 1:
                    // Unlike case 0, a null value here throws NullReferenceException because int
                    // is not nullable.
                    this.MinGrade = (int)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.EquipmentMasterId = (int?)value;
                    break;
                case 1:
                    this.MinGrade = (int)value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
        /// <summary>
        /// Evaluated through MasterRepository on every read, so nothing is cached here; a null id
        /// is passed on as it is.
        /// </summary>
        public EquipmentMaster EquipmentMaster => this.MasterRepository.GetEquipment(this.EquipmentMasterId);
    }
}
