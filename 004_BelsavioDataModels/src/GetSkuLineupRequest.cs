/*
 * Requests SKU lineup probability information, chosen by one option object as the type's doc
 * describes. The constructor stores what DeepClone returns for a non-null option, and the clone
 * constructor reuses that path. The field is registered at index 0 and read or replaced through
 * the IRecordAccessor switches; the type takes no repository.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// `option` で指定した確率の情報を返す
    /// </summary>
    public class GetSkuLineupRequest : IRecordAccessor
    {
        /// <summary>
        /// Null when built with the parameterless constructor or from a null option.
        /// </summary>
        public GetSkuLineupOption Option
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSkuLineupRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="option"><see cref="Option"/></param>
        public GetSkuLineupRequest(GetSkuLineupOption option)
        {
            // A null option leaves Option null instead of creating a default option.
            if (option is not null) this.Option = option.DeepClone();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSkuLineupRequest(GetSkuLineupRequest x) : this(x.Option)
        { 
        
        }

        // for serialization 
        static GetSkuLineupRequest()
        { 
            // The registered name and index must match the Get and Set cases.
            TypeRepository.Register(typeof(GetSkuLineupRequest), new ComplexTypeInfo(type: typeof(GetSkuLineupRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(GetSkuLineupOption), name: "option", index: 0), }, hashCode: 1072929575, creator: New));
        }
    
        // for serialization
        private static GetSkuLineupRequest New() => new GetSkuLineupRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Option;
            }
            // Any index other than 0 returns null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // A reference cast accepts null and stores the object without cloning it.
                case 0: this.Option = (GetSkuLineupOption)value;
                    break;
            }
        }
    }
}
