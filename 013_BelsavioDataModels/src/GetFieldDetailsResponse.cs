/*
 * Holds an array of FieldDetail rows as a one-field record registered with TypeRepository. The two
 * SetRepository methods store a sync repository and a master repository on the instance and pass
 * each one to every element of Details present at the call, so the detail rows share the
 * repositories given to the response.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>特定範囲のフィールド情報を取得するレスポンス</summary>
    public class GetFieldDetailsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned only in IDependent&lt;SyncRepository&gt;.SetRepository; null before that call.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        /// <summary>フィールド情報</summary>
        public FieldDetail[] Details { get; set; } = null;

        public GetFieldDetailsResponse()
        { }

        public GetFieldDetailsResponse(FieldDetail[] details)
        {
            this.Details = details;
        }

        static GetFieldDetailsResponse()
        {
            TypeRepository.Register(typeof(GetFieldDetailsResponse), new ComplexTypeInfo(typeof(GetFieldDetailsResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FieldDetail[]), "details", 0, false),
            }, -1542240718,
                    () => new GetFieldDetailsResponse(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.Details;
            }
        }
		/// <summary>
		/// Details is not numeric, so every index returns default(Number), and SetNumber ignores
		/// every index.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Details = (FieldDetail[])value; break;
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
		/// Only the rows in Details at call time receive the repository. Replacing Details later
		/// through Set leaves the new rows without it, even though _inventories still holds it. A
		/// null Details is skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Details != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldDetail>)this.Details, repository);
		}
		/// <summary>
		/// Exposes _masters privately; it is null until the master overload below runs.
		/// </summary>
		private MasterRepository MasterRepository { get { return this._masters; } }
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.Details != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldDetail>)this.Details, repository);
		}
	}
}
