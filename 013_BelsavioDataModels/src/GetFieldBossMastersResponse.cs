/*
 * Wraps an array of FieldBossMaster rows as a one-field record for index-based serialization. Only
 * a master repository is accepted. SetRepository forwards it to each element present at the time
 * of the call without storing it, since the struct has no field for it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>フィールド・ボスマスタを取得するレスポンス</summary>
    public struct GetFieldBossMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>マスタリスト</summary>
        public FieldBossMaster[] Masters { get; set; }

        public GetFieldBossMastersResponse(FieldBossMaster[] masters)
        {
            this.Masters = masters;
        }

        /// <summary>
        /// The factory returns default(GetFieldBossMastersResponse), so Masters is null until index
        /// 0 is set.
        /// </summary>
        static GetFieldBossMastersResponse()
        {
            TypeRepository.Register(typeof(GetFieldBossMastersResponse), new ComplexTypeInfo(typeof(GetFieldBossMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FieldBossMaster[]), "masters", 0, false),
            }, 602634635,
                    () => default(GetFieldBossMastersResponse),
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
		/// Through a boxed IRecordAccessor copy, this write lands in the box only. A null value
		/// clears Masters.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.Masters = (FieldBossMaster[])value; break;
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
		/// A null Masters skips propagation, and rows brought in by a later Set of index 0 have not
		/// received the repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Masters != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<FieldBossMaster>)this.Masters, repository);
		}
	}
}
