/*
 * Pairs an id with an array of AbilityCodeGroup values as one SmallMaster record. The static
 * constructor registers index 0 for id and index 1 for the array, the same indexes the accessor
 * switches use. The array travels only through Get and Set, so the numeric pair handles id alone.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterValiantStatusDisplay : SmallMaster, IRecordAccessor, IRecordNumberAccessor
    {
        public override SmallMasterType Discriminator => SmallMasterType.ValiantStatusDisplay;

        public AbilityCodeGroup[] AbilityCodeGroups { get; set; }

        public SmallMasterValiantStatusDisplay()
        {
        }

        public SmallMasterValiantStatusDisplay(int id, AbilityCodeGroup[] abilityCodeGroups)
        {
            Id = id;
            AbilityCodeGroups = abilityCodeGroups;
        }

        static SmallMasterValiantStatusDisplay()
        {
            // Registration happens once, on first use of the type, with a factory that calls the
            // parameterless constructor.
            TypeRepository.Register(typeof(SmallMasterValiantStatusDisplay), new MergedChildTypeInfo(typeof(SmallMasterValiantStatusDisplay), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(AbilityCodeGroup[]), "ability_code_groups", 1, false)}, -816813180, () => new SmallMasterValiantStatusDisplay(), 26));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return AbilityCodeGroups;

            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

            }
            // Index 1 is the array, so it returns default(Number), as does any unknown index.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                // A null value clears the array, and an object of any other type throws
                // InvalidCastException.
                AbilityCodeGroups = (AbilityCodeGroup[])value;
                break;

            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

            }
        }
    }
}
