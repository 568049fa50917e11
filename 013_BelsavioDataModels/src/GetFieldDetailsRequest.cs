/*
 * Carries a position and a half width as a two-field record. The static constructor registers them
 * at indexes 0 and 1, and both the object accessors and the number accessors use those indexes in
 * the same order, so either kind of accessor can read and write both values.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>特定範囲のフィールド情報を取得するリクエスト</summary>
    public class GetFieldDetailsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>位置情報</summary>
        public PositionIndex Position { get; set; }
        /// <summary>中心からＸＹ方向に何区間取るか</summary>
        public int HalfWidth { get; set; }

        /// <summary>
        /// Used by the registered factory to create an empty instance that Set or SetNumber then
        /// fills.
        /// </summary>
        public GetFieldDetailsRequest()
        { }

        public GetFieldDetailsRequest(PositionIndex position, int halfWidth)
        {
            this.Position = position;
            this.HalfWidth = halfWidth;
        }

        static GetFieldDetailsRequest()
        {
            TypeRepository.Register(typeof(GetFieldDetailsRequest), new ComplexTypeInfo(typeof(GetFieldDetailsRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
                new RecordFieldInfo(typeof(int), "half_width", 1, true),
            }, 1733800950,
                    () => new GetFieldDetailsRequest(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.Position;
                case 1: return this.HalfWidth;
            }
        }
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
				// Position is converted to int before Number, and SetNumber reverses this with a
				// cast from int back to PositionIndex. A numeric round trip therefore keeps the
				// position only as far as its int conversion does.
				case 0: return (Number)(int)this.Position;
				case 1: return (Number)this.HalfWidth;
			}
		}
		/// <summary>
		/// Unknown indexes are ignored. For index 1, a value that is not a boxed int, including
		/// null, throws.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Position = (PositionIndex)value; break;
				case 1: this.HalfWidth = (int)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Position = (PositionIndex)(int)value; break;
				case 1: this.HalfWidth = (int)value; break;
			}
		}
	}
}
