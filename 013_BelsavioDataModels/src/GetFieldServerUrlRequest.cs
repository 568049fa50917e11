/*
 * Carries an optional world id as a one-field record. Its only field, index 0, is reachable
 * through both the object accessors and the number accessors. Instances are created by the
 * registered factory and then filled by Set or SetNumber.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド書き込みエンドポイントを取得するリクエスト</summary>
    public class GetFieldServerUrlRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>ワールドID指定（組み込み型決め打ちを避けるためnullableなintを使用）</summary>
        public int? WorldId { get; set; }

        public GetFieldServerUrlRequest()
        { }

        public GetFieldServerUrlRequest(int? worldId)
        {
            this.WorldId = worldId;
        }

        static GetFieldServerUrlRequest()
        {
            TypeRepository.Register(typeof(GetFieldServerUrlRequest), new ComplexTypeInfo(typeof(GetFieldServerUrlRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0, true),
            }, 937351702,
                    () => new GetFieldServerUrlRequest(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.WorldId;
            }
        }
		/// <summary>
		/// WorldId is nullable, so this converts int? to Number, and SetNumber converts back with
		/// (int?)value.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
				case 0: return (Number)this.WorldId;
			}
		}
		/// <summary>
		/// A null value sets WorldId to null. A boxed value of another type throws
		/// InvalidCastException, and indexes other than 0 are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.WorldId = (int?)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
				case 0: this.WorldId = (int?)value; break;
			}
		}
	}
}
