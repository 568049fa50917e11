/*
 * Wraps a user outline with an Int64 power value as a search result record registered with
 * TypeRepository. The Id, Name, PresenceWorldId and Tag properties read straight through to the
 * outline each time, so they reflect its current state. Power is the only numeric field and can be
 * reached through IRecordNumberAccessor at index 1. Repositories received through IDependent are
 * stored and passed on to the outline when it is set.
 */
namespace Belsavio.DataModels
{
	using System;
	using GeneratedCommon;
	using GeneratedCommon.Serialization;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Repository;

	public class UserOutlineForWorldSearch : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories = null;
		protected MasterRepository _masters = null;

		public UserOutline Outline { get; set; }
		public Int64 Power { get; set; }

		/// <summary>The found user's id, name and the world the user is in.</summary>
		public int Id => Outline.Id;
		/// <summary>
		/// Like Id, both Name and PresenceWorldId dereference Outline without a check and throw
		/// NullReferenceException while it is null. Tag guards only AllianceSummary, not Outline.
		/// </summary>
		public string Name => Outline.Name;
		public int PresenceWorldId => Outline.PresentWorldId;

		/// <summary>The tag of the user's alliance; null without one.</summary>
		public string Tag => Outline.AllianceSummary?.Tag;

		public UserOutlineForWorldSearch()
		{
		}

		public UserOutlineForWorldSearch(UserOutline outline, Int64 power)
		{
			this.Outline = outline;
			this.Power = power;
		}

		static UserOutlineForWorldSearch()
		{
			TypeRepository.Register(typeof(UserOutlineForWorldSearch), new ComplexTypeInfo(typeof(UserOutlineForWorldSearch), new[]
			{
				new RecordFieldInfo(typeof(UserOutline), "outline", 0, false),
				new RecordFieldInfo(typeof(Int64), "power", 1, true),
			}, 1613648221, () => new UserOutlineForWorldSearch(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Outline;
				case 1: return this.Power;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if (index == 1) return (Number)this.Power;
			return default(Number);
		}

		/// <summary>
		/// Index 1 unboxes to Int64, so a boxed int there throws InvalidCastException. SetNumber
		/// converts from Number instead.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Outline = (UserOutline)value; break;
				case 1: this.Power = (Int64)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if (index == 1) this.Power = (Int64)value;
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.Outline != null) this.Outline.SetRepository(repository);
		}

		private MasterRepository MasterRepository { get { return _masters; } }
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Outline != null) this.Outline.SetRepository(repository);
		}
	}
}
