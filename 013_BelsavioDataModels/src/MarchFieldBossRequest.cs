/*
 * A request to march to a field boss, carrying valiant ids, a destination and a flag named
 * WithAdditional. The static constructor registers a three-field layout. Get and Set use indexes 0
 * to 2, while the number accessors handle only indexes 1 and 2.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class MarchFieldBossRequest:IShowingIndicatorRequest, IRecordAccessor, IRecordNumberAccessor
    {
        //バリアントバトラー
        public int[] ValiantIds { get; set; }

        public PositionIndex Destination { get; set; }

        public bool WithAdditional { get; set; }

        //ローディング表示が不要な場合にtrueを指定する
        public bool IsSuppressIndicator { get; set; } = false;

        public MarchFieldBossRequest()
        {
        }

        public MarchFieldBossRequest(int[] valiantIds, PositionIndex destination, bool withAdditional)
        {
            ValiantIds = valiantIds;
            Destination = destination;
            WithAdditional = withAdditional;
        }

        static MarchFieldBossRequest()
        {
            // Indexes 0 to 2 here must match the switches below.
            TypeRepository.Register(typeof(MarchFieldBossRequest), new ComplexTypeInfo(typeof(MarchFieldBossRequest), new[]
            {
                new RecordFieldInfo(typeof(int[]), "valiant_ids", 0, false),
                new RecordFieldInfo(typeof(PositionIndex), "destination", 1, true),
                new RecordFieldInfo(typeof(bool), "with_additional", 2, true),
            }, -324303934, () => new MarchFieldBossRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ValiantIds;
                case 1: return Destination;
                case 2: return WithAdditional;
                // An unknown index returns null.
                default: return null;
            }
        }

        /// <summary>
        /// The id array at index 0 has no numeric form, so it falls to the default Number. The
        /// destination goes through int before conversion.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)(int)Destination;
                case 2: return (Number)WithAdditional;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Values must be boxed as the property types or the casts throw InvalidCastException;
            // an unknown index is ignored.
            switch (index)
            {
                case 0: ValiantIds = (int[])value; break;
                case 1: Destination = (PositionIndex)value; break;
                case 2: WithAdditional = (bool)value; break;
            }
        }

        /// <summary>
        /// Index 0 is ignored here; the array can only be set through IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: Destination = (PositionIndex)(int)value; break;
                case 2: WithAdditional = (bool)value; break;
            }
        }
    }
}
