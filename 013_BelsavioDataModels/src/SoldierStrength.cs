/*
 * Holds one strength entry: a target SoldierType and an int value. Both fields are numeric and
 * registered as such, so generic code can reach them by index through either the object accessors
 * or the Number accessors. Index 0 is Target and index 1 is Value in all four switches and in the
 * registration. There are no arrays and no repository dependency.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'SoldierStrength'.

namespace Belsavio.DataModels
{
    public class SoldierStrength:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::Belsavio.DataModels.SoldierType Target { get; set; }        
        public int Value { get; set; }        
        public SoldierStrength() {}
        public SoldierStrength(global::Belsavio.DataModels.SoldierType target, int value)
        {
            this.Target = target;
            this.Value = value;
        }
        static SoldierStrength()
        {
            // Both flags are true because both fields are numeric, which is why GetNumber and
            // SetNumber handle the same two indices as Get and Set.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SoldierStrength), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SoldierStrength), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SoldierType), "target", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "value", 1, true) }, 456414469, () => new Belsavio.DataModels.SoldierStrength()));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Target;
                case 1:
                    return this.Value;
            }
            // Any index other than 0 or 1 returns null; both fields are value types, so this
            // result only ever means an unknown index.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // A Target whose enum value is 2 and a Value of 15 come out as the Numbers 2
                    // and 15 for indices 0 and 1.
                    return (global::GeneratedCommon.Serialization.Number)(int)this.Target;
                case 1:
                    return (global::GeneratedCommon.Serialization.Number)this.Value;
            }
            // Only unknown indices reach this default, because both real fields have numeric
            // cases.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This is an unboxing cast, so null throws here. Index 1 below behaves the
                    // same way with a boxed int.
                    this.Target = (global::Belsavio.DataModels.SoldierType)value;
                    break;
                case 1:
                    this.Value = (int)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    // The Number is converted to int before the enum cast, mirroring GetNumber's
                    // case 0.
                    this.Target = (global::Belsavio.DataModels.SoldierType)(int)value;
                    break;
                case 1:
                    this.Value = (int)value;
                    break;
            }
        }
	}
}
