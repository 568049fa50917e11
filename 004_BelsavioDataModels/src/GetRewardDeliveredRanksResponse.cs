/*
 * Lists the ranks whose rank rewards have already been received, as a plain int array. The
 * elements are value types, so the constructor needs no DeepClone, and ToArray gives the response
 * its own array. The type takes no repository and exposes its one field at index 0 through the
 * registered accessors.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetRewardDeliveredRanksResponse : IRecordAccessor
    {
        /// <summary>
        /// 受取済みの順位報酬の順位
        /// </summary>
        public int[] Ranks
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetRewardDeliveredRanksResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="ranks"><see cref="Ranks"/>受取済みの順位報酬の順位</param>
        public GetRewardDeliveredRanksResponse(global::System.Collections.Generic.IEnumerable<int> ranks)
        {
            // Null input leaves Ranks null; order and duplicates are kept, so [3, 1, 3] stays [3,
            // 1, 3].
            if (ranks is not null) this.Ranks = ranks.ToArray();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetRewardDeliveredRanksResponse(GetRewardDeliveredRanksResponse x) : this(x.Ranks)
        { 
        
        }

        // for serialization 
        static GetRewardDeliveredRanksResponse()
        { 
            // The field name and index 0 must match the Get and Set cases.
            TypeRepository.Register(typeof(GetRewardDeliveredRanksResponse), new ComplexTypeInfo(type: typeof(GetRewardDeliveredRanksResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(int[]), name: "ranks", index: 0), }, hashCode: -1722611651, creator: New));
        }
    
        // for serialization
        private static GetRewardDeliveredRanksResponse New() => new GetRewardDeliveredRanksResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Ranks;
            }
            // Any index but 0 returns null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // The cast stores the incoming array reference directly, unlike the constructor,
                // which builds a new array with ToArray.
                case 0: this.Ranks = (int[])value;
                    break;
            }
        }
    }
}
