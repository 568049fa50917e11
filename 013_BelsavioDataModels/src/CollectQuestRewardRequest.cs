/*
 * Defines a value-type request holding an integer Id and a QuestFilterType, and exposes both
 * fields by position to the GeneratedCommon reflection and serialization layer. The static
 * constructor registers the field layout, the wire names and a default factory. The four accessor
 * methods read and write the same positions 0 and 1, either as boxed objects or as Number values,
 * so changing the field order means updating the registration and every switch together.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Because this is a struct, calls made through IRecordAccessor or IRecordNumberAccessor act on
    /// a boxed copy, so Set and SetNumber change that box and not the variable it was boxed from.
    /// </summary>
    public struct CollectQuestRewardRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int Id { get; set; }

        public QuestFilterType QuestFilterType { get; set; }

        public CollectQuestRewardRequest(int id, QuestFilterType questFilterType)
        {
            this.Id = id;
            this.QuestFilterType = questFilterType;
        }

        static CollectQuestRewardRequest()
        {
            // The field indexes here match the switch cases below, and the boolean is true for
            // both fields, which are exactly the ones GetNumber and SetNumber handle.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CollectQuestRewardRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.CollectQuestRewardRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.QuestFilterType), "quest_filter_type", 1, true) }, -980986191, () => new Belsavio.DataModels.CollectQuestRewardRequest(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.QuestFilterType;
            }
            return null;
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)(this.Id);
                case 1:
                    // The enum is cast to its int value before it is converted to Number.
                    return (global::GeneratedCommon.Serialization.Number)((int)this.QuestFilterType);
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.QuestFilterType = (global::Belsavio.DataModels.QuestFilterType)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    // The int is cast back to the enum without a range check, so a number that
                    // matches no QuestFilterType member is stored as it is.
                    this.QuestFilterType = (global::Belsavio.DataModels.QuestFilterType)(int)value;
                    break;
            }
        }
    }
}
