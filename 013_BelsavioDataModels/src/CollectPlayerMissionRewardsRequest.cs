/*
 * Request body carrying the identities of the player missions whose rewards are to be collected,
 * registered with TypeRepository as a single array field.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
    /// <summary>
    /// Because this is a struct, a call to Set through IRecordAccessor changes only the boxed copy,
    /// so a caller must keep and unbox that same boxed instance after filling it.
    /// </summary>
    public struct CollectPlayerMissionRewardsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public PlayerMissionIdentity[] Ids { get; set; }

        public CollectPlayerMissionRewardsRequest(PlayerMissionIdentity[] ids)
        {
            Ids = ids;
        }

        static CollectPlayerMissionRewardsRequest()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(PlayerMissionIdentity[]), "ids", 0, false),
            };
            // The factory yields default, which leaves Ids null until it is set.
            TypeRepository.Register(typeof(CollectPlayerMissionRewardsRequest),
                new ComplexTypeInfo(typeof(CollectPlayerMissionRewardsRequest), fields, 1660610297, () => default(CollectPlayerMissionRewardsRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            return index == 0 ? Ids : null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                Ids = (PlayerMissionIdentity[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
