/*
 * Holds a request to swap equipment suites, carrying two ints, BeforeSuite at index 0 and
 * AfterSuite at index 1. The static constructor registers both as numeric fields with
 * TypeRepository. The four explicit accessors read and write them by those indices, either boxed
 * or as Numbers, and skip any other index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// A struct, so interface calls such as Set operate on a boxed copy; keep the boxed object if
    /// you need the updated values.
    /// </summary>
    public struct SwapEquipmentSuiteRequest:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int BeforeSuite { get; set; }        
        public int AfterSuite { get; set; }        
        public SwapEquipmentSuiteRequest(int beforeSuite, int afterSuite)
        {
            this.BeforeSuite = beforeSuite;
            this.AfterSuite = afterSuite;
        }
        static SwapEquipmentSuiteRequest()
        {
            // The factory returns a boxed default with both suites at 0, and that box is what
            // generic code fills in.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SwapEquipmentSuiteRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SwapEquipmentSuiteRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "before_suite", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "after_suite", 1, true) }, 1280817517, () => (object)default(Belsavio.DataModels.SwapEquipmentSuiteRequest)));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.BeforeSuite;
                case 1:
                    return this.AfterSuite;
            }
            // Both fields are ints, so null means only an unknown index.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.BeforeSuite;
                case 1:
                    return (global::GeneratedCommon.Serialization.Number)this.AfterSuite;
            }
            // Unknown indices return the default Number, the same as a suite value of zero might
            // appear.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Each case needs a boxed int; null or another boxed type throws, while indices other than
        /// 0 and 1 leave the struct unchanged.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.BeforeSuite = (int)value;
                    break;
                case 1:
                    this.AfterSuite = (int)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.BeforeSuite = (int)value;
                    break;
                case 1:
                    this.AfterSuite = (int)value;
                    break;
            }
        }
    }
}
