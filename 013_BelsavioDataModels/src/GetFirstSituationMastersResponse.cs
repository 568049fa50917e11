/*
 * Wraps an array of FirstSituationMaster rows as a one-field record and passes a master repository
 * down to them. With no field of its own for the repository, the struct only forwards it to the
 * elements present at the call, so SetRepository belongs after Masters is filled.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>初期状況マスタを取得するレスポンス</summary>
    public struct GetFirstSituationMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>マスタリスト</summary>
        public FirstSituationMaster[] Masters { get; set; }

        public GetFirstSituationMastersResponse(FirstSituationMaster[] masters)
        {
            this.Masters = masters;
        }

        /// <summary>
        /// The registered factory returns default(GetFirstSituationMastersResponse), leaving
        /// Masters null until index 0 is set.
        /// </summary>
        static GetFirstSituationMastersResponse()
        {
            TypeRepository.Register(typeof(GetFirstSituationMastersResponse), new ComplexTypeInfo(typeof(GetFirstSituationMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FirstSituationMaster[]), "masters", 0, false),
            }, -2021421045,
                    () => default(GetFirstSituationMastersResponse),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.Masters;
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
		/// Through a boxed IRecordAccessor copy, this write lands in the box. Null clears Masters,
		/// and an object of an unrelated type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Masters = (FirstSituationMaster[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}
		/// <summary>
		/// Skipped when Masters is null, so no row receives the repository in that case.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Masters != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FirstSituationMaster>)this.Masters, repository);
		}
	}
}
