/*
 * Holds a record with a single int field, StayOfExecution, at index 0. The static constructor
 * registers the field with TypeRepository, and the four accessor switches expose that one index as
 * both a boxed object and a Number. Every other index is ignored on write and yields null or the
 * default Number on read.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'StrongholdGradeMaster'.

namespace Belsavio.DataModels
{
    public class StrongholdGradeMaster:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int StayOfExecution { get; set; }        
        public StrongholdGradeMaster() {}
        public StrongholdGradeMaster(int stayOfExecution)
        {
            this.StayOfExecution = stayOfExecution;
        }
        static StrongholdGradeMaster()
        {
            // The one RecordFieldInfo is flagged true because the field is an int, and that is why
            // both numeric accessors carry a case 0.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.StrongholdGradeMaster), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.StrongholdGradeMaster), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "stay_of_execution", 0, true) }, -1627175009, () => new Belsavio.DataModels.StrongholdGradeMaster()));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.StayOfExecution;
            }
            // Because the field is an int and never null, a null result here only means an index
            // other than 0 was asked for.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.StayOfExecution;
            }
            // Reading index 1 does not throw; it returns the default Number, so callers cannot use
            // this to detect an unknown index.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // The value must be a boxed int, otherwise the cast throws. A later
                    // SetNumber(0, ...) or Set(0, ...) simply overwrites it.
                    this.StayOfExecution = (int)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.StayOfExecution = (int)value;
                    break;
            }
        }
	}
}
