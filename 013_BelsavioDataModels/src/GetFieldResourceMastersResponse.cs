/*
 * Wraps an array of FieldResourceMaster rows as a one-field record and forwards a master
 * repository to them. The struct keeps no repository itself: SetRepository passes it to each
 * element that exists when it is called, so the call belongs after Masters is filled.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド・資源マスタを取得するレスポンス</summary>
    public struct GetFieldResourceMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>マスタリスト</summary>
        public FieldResourceMaster[] Masters { get; set; }

        public GetFieldResourceMastersResponse(FieldResourceMaster[] masters)
        {
            this.Masters = masters;
        }

        /// <summary>
        /// The registered factory yields default(GetFieldResourceMastersResponse), with Masters
        /// null until Set writes index 0.
        /// </summary>
        static GetFieldResourceMastersResponse()
        {
            TypeRepository.Register(typeof(GetFieldResourceMastersResponse), new ComplexTypeInfo(typeof(GetFieldResourceMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FieldResourceMaster[]), "masters", 0, false),
            }, -171609717,
                    () => default(GetFieldResourceMastersResponse),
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
		/// Works on the instance it is called on, which is a boxed copy when reached as
		/// IRecordAccessor. A null value clears Masters, and an object of an unrelated type throws
		/// InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Masters = (FieldResourceMaster[])value; break;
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
		/// When Masters is null, nothing receives the repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Masters != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldResourceMaster>)this.Masters, repository);
		}
	}
}
