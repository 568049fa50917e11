/*
 * Holds the login data reply (an AgreementType, an int grade and a SyncResult) as a record whose
 * three fields are registered with TypeRepository at indexes 0 to 2, the same indexes Get and Set
 * switch on. Construction copies the two plain values and deep-clones the SyncResult. The response
 * accepts both a MasterRepository and a SyncRepository, keeping each and forwarding it to the
 * SyncResult, so both calls are needed for the nested result to receive both.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetLoginDataResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncResultResponse<SyncResult>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public AgreementType AgreementType{ get; set;}
		public int StrongholdGradeForWorldChat{ get; set;}
		public SyncResult SyncResult{ get; set;}

		public GetLoginDataResponse () {}
		/// <summary>
		/// A null syncResult leaves SyncResult null rather than throwing. Otherwise the stored
		/// object is a deep clone, independent of the argument.
		/// </summary>
		public GetLoginDataResponse (AgreementType agreementType, int strongholdGradeForWorldChat, SyncResult syncResult)
		{
			AgreementType = agreementType;
			StrongholdGradeForWorldChat = strongholdGradeForWorldChat;
			if (syncResult != null)
			SyncResult = syncResult.DeepClone ();
		}
		/// <summary>
		/// Copying goes through the main constructor, so the new instance gets its own SyncResult
		/// clone. x itself must not be null.
		/// </summary>
		public GetLoginDataResponse (GetLoginDataResponse x)
		: this (x.AgreementType, x.StrongholdGradeForWorldChat, x.SyncResult)
		{}

		static GetLoginDataResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetLoginDataResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetLoginDataResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AgreementType), "agreement_type", 0),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "stronghold_grade_for_world_chat", 1),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncResult), "sync_result", 2),
				},
				1194578496,
				New,
				null
			));
		}
		static GetLoginDataResponse New ()
		{
			return new GetLoginDataResponse ();
		}
		/// <summary>
		/// Unknown indexes return null, and the int field comes back boxed.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.AgreementType;
				case 1:  return this.StrongholdGradeForWorldChat;
				case 2:  return this.SyncResult;
			}
			return null;
		}

		/// <summary>
		/// A cast throws InvalidCastException when value's runtime type doesn't match the field.
		/// Case 1 also throws when value is null, because an int can't be unboxed from null.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.AgreementType = (AgreementType)value; break;
				case 1: this.StrongholdGradeForWorldChat = (int)value; break;
				case 2: this.SyncResult = (SyncResult)value; break;
			}
		}
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (SyncResult != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(SyncResult, repository);
		}
		/// <summary>
		/// Forwards only when SyncResult is set. A SyncResult assigned afterwards needs this call
		/// repeated.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (SyncResult != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(SyncResult, repository);
		}
	}
}
