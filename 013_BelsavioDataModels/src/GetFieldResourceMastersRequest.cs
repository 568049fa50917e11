/*
 * Carries a single GetMastersOption as a one-field record for index-based serialization. The
 * static constructor registers it at index 0, which Get and Set use. The number accessors have no
 * numeric field, so they return default(Number) or do nothing for every index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド・資源マスタを取得するリクエスト</summary>
    public struct GetFieldResourceMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得方法のオプション</summary>
        public GetMastersOption Option { get; set; }

        public GetFieldResourceMastersRequest(GetMastersOption option)
        {
            this.Option = option;
        }

        /// <summary>
        /// The registered factory returns default(GetFieldResourceMastersRequest), so Option holds
        /// its default until index 0 is set.
        /// </summary>
        static GetFieldResourceMastersRequest()
        {
            TypeRepository.Register(typeof(GetFieldResourceMastersRequest), new ComplexTypeInfo(typeof(GetFieldResourceMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            }, 2095848709,
                    () => default(GetFieldResourceMastersRequest),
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
		/// When called through a boxed IRecordAccessor copy, the assignment changes that copy only.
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
