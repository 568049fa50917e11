/*
 * Holds a nullable world id and a nullable alliance id as an index-addressed record, registered
 * with TypeRepository so that index 0 is "world_id" and 1 is "id", which is the order Get and Set
 * follow.
 */
namespace Belsavio.DataModels
{
    public class GetAllianceDetailRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        public int? WorldId { get; set; }
        public int? Id { get; set; }
        public GetAllianceDetailRequest() { }
        public GetAllianceDetailRequest(int? worldId , int? id)
        {
            this.WorldId = worldId;
            this.Id = id;
        }
        /// <summary>
        /// Both values are copied directly because they hold no references; a null x throws
        /// NullReferenceException.
        /// </summary>
        public GetAllianceDetailRequest(GetAllianceDetailRequest x) : this((int?)x.WorldId , (int?)x.Id) { }
        static GetAllianceDetailRequest()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceDetailRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceDetailRequest), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "world_id", 0),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "id", 1),
            }, -1947146658, New));
        }
        static GetAllianceDetailRequest New() => new GetAllianceDetailRequest();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return Id;
                // Any index other than 0 or 1 returns null.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // The nullable cast accepts null or a boxed int, while a boxed long or other type
                // throws InvalidCastException.
                case 0: WorldId = (int?)value; break;
                case 1: Id = (int?)value; break;
            }
        }
    }
}
