/*
 * Carries a single GetMastersOption as a one-field record for index-based serialization. The
 * static constructor registers it at index 0 for Get and Set. The number accessors return
 * default(Number) or do nothing at every index, because the record has no numeric field.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>初期状況マスタを取得するリクエスト</summary>
    public struct GetFirstSituationMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得方法のオプション</summary>
        public GetMastersOption Option { get; set; }

        public GetFirstSituationMastersRequest(GetMastersOption option)
        {
            this.Option = option;
        }

        /// <summary>
        /// The factory returns default(GetFirstSituationMastersRequest), so Option holds its
        /// default until index 0 is set.
        /// </summary>
        static GetFirstSituationMastersRequest()
        {
            TypeRepository.Register(typeof(GetFirstSituationMastersRequest), new ComplexTypeInfo(typeof(GetFirstSituationMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            }, -238663315,
                    () => default(GetFirstSituationMastersRequest),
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
		/// When reached through a boxed IRecordAccessor copy, this write changes that copy only,
		/// not the struct it came from.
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
