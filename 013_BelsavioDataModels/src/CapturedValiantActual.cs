/*
 * Captured real player valiant, stored as a user outline plus valiant info. Level and ValiantInfo
 * come straight from the stored valiant info, and User exposes the outline. The static constructor
 * registers the two record fields at indices 0 and 1, and the Get and Set switches follow the same
 * numbering. Repository injection is passed down to the nested objects so they can resolve their
 * own lookups.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 捕虜。
	/// </summary>
	public class CapturedValiantActual : CapturedValiant, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		public override bool IsDummy { get { return false; } }

		/// <summary>
		/// Reads through ValiantInfo, so it throws if valiant_info was never set.
		/// </summary>
		public override int Level { get { return ValiantInfo.Level; } }

		public override IUser User { get { return UserOutlineInternal; } }

		public override ValiantInfo ValiantInfo { get { return ValiantInfoInternal; } }

		public override CapturedValiantType Discriminator { get { return CapturedValiantType.Actual; } }

		#region Record

		internal UserOutline UserOutlineInternal { get; set; }

		internal ValiantInfo ValiantInfoInternal { get; set; }

		public CapturedValiantActual()
		{
		}

		public CapturedValiantActual(UserOutline userOutlineInternal, ValiantInfo valiantInfoInternal)
		{
			UserOutlineInternal = userOutlineInternal;
			ValiantInfoInternal = valiantInfoInternal;
		}

		static CapturedValiantActual()
		{
			// Field indices 0 and 1 here must match the Get and Set switches below.
			TypeRepository.Register(typeof(CapturedValiantActual), new MergedChildTypeInfo(typeof(CapturedValiantActual), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(UserOutline), "user_outline", 0, false),
				new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 1, false),
			}, -1882077681, () => new CapturedValiantActual(), 1, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return UserOutlineInternal;
				case 1: return ValiantInfoInternal;
			}
			return null;
		}

		/// <summary>
		/// Neither field is numeric, so the number accessors do nothing.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// A value of the wrong type throws InvalidCastException. Other indices are
				// ignored.
				case 0: UserOutlineInternal = (UserOutline)value; break;
				case 1: ValiantInfoInternal = (ValiantInfo)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		#endregion // Record


		#region IDependent

		/// <summary>
		/// Only the user outline receives the sync repository; the valiant info is not passed it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			if (UserOutlineInternal != null)
				UserOutlineInternal.SetRepository(repository);
		}

		/// <summary>
		/// Both nested objects take the master repository; each is skipped while it is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (UserOutlineInternal != null)
				UserOutlineInternal.SetRepository(repository);

			if (ValiantInfoInternal != null)
				ValiantInfoInternal.SetRepository(repository);
		}

		#endregion // IDependent
	}
}
