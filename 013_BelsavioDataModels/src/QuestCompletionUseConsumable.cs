/*
 * Models a use-consumable quest-completion condition: an int consumable id plus an optional flag
 * that can be true, false or unset. The static constructor registers both as fields 0 and 1 with
 * TypeRepository, together with a no-argument factory. Generic code reads and writes them by index
 * through Get/Set and GetNumber/SetNumber. A repository injected through
 * IDependent<MasterRepository> supports the ConsumableMaster property, which resolves the id into
 * its master record.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionUseConsumable : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Each instance of this class reports the same enum member.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.UseConsumable;

        /// <summary>consumable_master_idプロパティ</summary>
        public int ConsumableMasterId { get; set; }

        /// <summary>allow_all_variationsプロパティ</summary>
        public bool? AllowAllVariations { get; set; }

        /// <summary>
        /// Used by the registered factory; the id starts at 0 and the flag starts as null.
        /// </summary>
        public QuestCompletionUseConsumable()
        {
        }
        public QuestCompletionUseConsumable(int consumableMasterId, bool? allowAllVariations)
        {
            this.ConsumableMasterId = consumableMasterId;
            this.AllowAllVariations = allowAllVariations;
        }

        /// <summary>
        /// Runs once, before first use. Field 1 is registered as bool?, so an unset flag is a valid
        /// state rather than an error.
        /// </summary>
        static QuestCompletionUseConsumable()
        {
            TypeRepository.Register(typeof(QuestCompletionUseConsumable), new MergedChildTypeInfo(typeof(QuestCompletionUseConsumable), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "consumable_master_id", 0, true), // ConsumableMasterId
                new RecordFieldInfo(typeof(bool?), "allow_all_variations", 1, true), // AllowAllVariations
            }, -76855114, () => new QuestCompletionUseConsumable(), 13, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.ConsumableMasterId;
            // Boxing a bool? with no value produces null, so an unset flag reads back the same way
            // as an unknown index.
            case 1: return this.AllowAllVariations;
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.ConsumableMasterId;
            // Relies on a conversion from bool? to Number defined by Number itself.
            case 1: return this.AllowAllVariations;
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: this.ConsumableMasterId = (int)value; break;
            // A null here leaves the flag unset, whereas a null passed for index 0 throws when
            // unboxed to int.
            case 1: this.AllowAllVariations = (bool?)value; break;
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.ConsumableMasterId = (int)value; break;
            case 1: this.AllowAllVariations = (bool?)value; break;
            // Writes to unmapped indexes are ignored.
            default: break;
            }
        }

        #endregion

        /// <summary>
        /// Explicit interface implementation that stores the repository in _masters and replaces
        /// any previous one.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }



        /// <summary>ConsumableMaster</summary>
        public ConsumableMaster ConsumableMaster { get {return this.MasterRepository.GetConsumable(this.ConsumableMasterId); } }
    }
}
