/*
 * Wraps an array of FieldBossHelp rows as a one-field record for index-based serialization, and
 * forwards sync and master repositories to those rows. Being a struct with no repository fields,
 * it keeps nothing itself: each SetRepository only passes the repository to the array elements
 * that exist at the time of the call.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>欲しい子立て情報一覧を取得するレスポンス</summary>
    public struct GetFieldBossHelpRequestsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>子立て情報（フィールド・ボス）</summary>
        public FieldBossHelp[] FieldBosses { get; set; }

        public GetFieldBossHelpRequestsResponse(FieldBossHelp[] fieldBosses)
        {
            this.FieldBosses = fieldBosses;
        }

        /// <summary>
        /// The registered factory returns default(GetFieldBossHelpRequestsResponse), whose
        /// FieldBosses stays null until Set writes index 0.
        /// </summary>
        static GetFieldBossHelpRequestsResponse()
        {
            TypeRepository.Register(typeof(GetFieldBossHelpRequestsResponse), new ComplexTypeInfo(typeof(GetFieldBossHelpRequestsResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FieldBossHelp[]), "field_bosses", 0, false),
            }, 1158906234,
                    () => default(GetFieldBossHelpRequestsResponse),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.FieldBosses;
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
		/// Set changes the instance it is called on. When that instance is a boxed copy held as
		/// IRecordAccessor, the struct it was boxed from keeps its old value, so the caller must
		/// read the result from the same object it wrote to.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.FieldBosses = (FieldBossHelp[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.FieldBosses != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldBossHelp>)this.FieldBosses, repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.FieldBosses != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldBossHelp>)this.FieldBosses, repository);
		}
	}
}
