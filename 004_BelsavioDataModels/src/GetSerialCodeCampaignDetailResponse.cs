/*
 * Returns the detail of one serial code campaign. The constructor stores what DeepClone returns
 * for a non-null argument, and the clone constructor reuses it. The single field is registered at
 * index 0. This type takes no repository, so nothing is passed on to Detail after deserialization.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetSerialCodeCampaignDetailResponse : IRecordAccessor
    {
        /// <summary>
        /// Stays null when built with the parameterless constructor or from a null argument.
        /// </summary>
        public SerialCodeCampaignDetail Detail
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSerialCodeCampaignDetailResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="detail"><see cref="Detail"/></param>
        public GetSerialCodeCampaignDetailResponse(SerialCodeCampaignDetail detail)
        {
            // A null argument leaves Detail null rather than creating an empty object.
            if (detail is not null) this.Detail = detail.DeepClone();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSerialCodeCampaignDetailResponse(GetSerialCodeCampaignDetailResponse x) : this(x.Detail)
        { 
        
        }

        // for serialization 
        static GetSerialCodeCampaignDetailResponse()
        { 
            // The name and index 0 here must match the Get and Set cases.
            TypeRepository.Register(typeof(GetSerialCodeCampaignDetailResponse), new ComplexTypeInfo(type: typeof(GetSerialCodeCampaignDetailResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(SerialCodeCampaignDetail), name: "detail", index: 0), }, hashCode: 1791751997, creator: New));
        }
    
        // for serialization
        private static GetSerialCodeCampaignDetailResponse New() => new GetSerialCodeCampaignDetailResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Detail;
            }
            // Unknown indices return null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // A reference cast accepts null and stores the object without cloning it.
                case 0: this.Detail = (SerialCodeCampaignDetail)value;
                    break;
            }
        }
    }
}
