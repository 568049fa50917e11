/*
 * Carries a single GetMastersOption as a one-field record. The static constructor registers the
 * layout, and Get and Set reach the option at index 0. Because the option is exposed only through
 * the object accessors, GetNumber returns default(Number) and SetNumber does nothing for any
 * index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド・ボスマスタを取得するリクエスト</summary>
    public struct GetFieldBossMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得方法のオプション</summary>
        public GetMastersOption Option { get; set; }

        public GetFieldBossMastersRequest(GetMastersOption option)
        {
            this.Option = option;
        }

        /// <summary>
        /// The registered factory yields default(GetFieldBossMastersRequest), so Option starts at
        /// its default value.
        /// </summary>
        static GetFieldBossMastersRequest()
        {
            TypeRepository.Register(typeof(GetFieldBossMastersRequest), new ComplexTypeInfo(typeof(GetFieldBossMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            }, 903408972,
                    () => default(GetFieldBossMastersRequest),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.Option;
            }
        }
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}
		/// <summary>
		/// When reached through a boxed IRecordAccessor copy, this write changes the box, not the
		/// struct it was copied from.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Option = (GetMastersOption)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}
	}
}
