/*
 * Requests the detail of a serial code campaign by its integer id. The value is copied by
 * assignment, registered at index 0 under the name id, and reached through the IRecordAccessor
 * switches.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetSerialCodeCampaignDetailRequest : IRecordAccessor
    {
        /// <summary>
        /// Defaults to 0 with the parameterless constructor; no range check is made on any path.
        /// </summary>
        public int Id
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSerialCodeCampaignDetailRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="id"><see cref="Id"/></param>
        public GetSerialCodeCampaignDetailRequest(int id)
        {
            this.Id = id;
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSerialCodeCampaignDetailRequest(GetSerialCodeCampaignDetailRequest x) : this(x.Id)
        { 
        
        }

        // for serialization 
        static GetSerialCodeCampaignDetailRequest()
        { 
            // The registered name and index must stay in step with the Get and Set cases.
            TypeRepository.Register(typeof(GetSerialCodeCampaignDetailRequest), new ComplexTypeInfo(type: typeof(GetSerialCodeCampaignDetailRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(int), name: "id", index: 0), }, hashCode: 3944567, creator: New));
        }
    
        // for serialization
        private static GetSerialCodeCampaignDetailRequest New() => new GetSerialCodeCampaignDetailRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
            }
            // Any index other than 0 returns null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Unboxing throws if value is null or not a boxed int.
                case 0: this.Id = (int)value;
                    break;
            }
        }
    }
}
