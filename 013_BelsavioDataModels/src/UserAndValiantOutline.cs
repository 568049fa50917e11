/*
 * Pairs a user outline with a valiant outline as a two-field record registered with
 * TypeRepository. Besides index-based access, it receives a SyncRepository and a MasterRepository
 * through IDependent. It stores each in a protected field and forwards it to whichever of the two
 * outlines is non-null at that moment.
 */
namespace Belsavio.DataModels
{
	using GeneratedCommon;
	using GeneratedCommon.Serialization;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Repository;

	public class UserAndValiantOutline : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// These are set only by the SetRepository methods and stay null until those run.
		/// </summary>
		protected SyncRepository _inventories = null;
		protected MasterRepository _masters = null;

		public UserOutline UserOutline { get; set; }
		public ValiantOutline ValiantOutline { get; set; }

		public UserAndValiantOutline()
		{
		}

		public UserAndValiantOutline(UserOutline userOutline, ValiantOutline valiantOutline)
		{
			this.UserOutline = userOutline;
			this.ValiantOutline = valiantOutline;
		}

		static UserAndValiantOutline()
		{
			TypeRepository.Register(typeof(UserAndValiantOutline), new ComplexTypeInfo(typeof(UserAndValiantOutline), new[]
			{
				new RecordFieldInfo(typeof(UserOutline), "user_outline", 0, false),
				new RecordFieldInfo(typeof(ValiantOutline), "valiant_outline", 1, false),
			}, -1306749761, () => new UserAndValiantOutline(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.UserOutline;
				case 1: return this.ValiantOutline;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.UserOutline = (UserOutline)value; break;
				case 1: this.ValiantOutline = (ValiantOutline)value; break;
			}
		}

		/// <summary>
		/// No field is numeric, so number writes are dropped, and GetNumber above always returns
		/// default(Number).
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		/// <summary>
		/// Only outlines present at the time of the call get the repository. An outline assigned
		/// later through a property or through Set is not handed the stored one.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
			if (this.ValiantOutline != null) this.ValiantOutline.SetRepository(repository);
		}

		private MasterRepository MasterRepository { get { return _masters; } }
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
			if (this.ValiantOutline != null) this.ValiantOutline.SetRepository(repository);
		}
	}
}
