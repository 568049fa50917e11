/*
 * Models a computer-controlled user as a serializable record that can stand wherever an IUser is
 * expected. Only five integers are stored. Name and image are read on every access from the NPC
 * display master found by NpcDisplayId, so the MasterRepository must be injected through
 * SetRepository before those properties or CreateValiantInfo are used. Every alliance property
 * reports no alliance, the relationship is always Other, and the present world is always the home
 * world. The static constructor registers the field layout with TypeRepository, and the indexed
 * accessors read and write the same five fields by that layout's index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class NpcUser : IUser, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		/// <summary>
		/// Null until IDependent&lt;MasterRepository&gt;.SetRepository assigns it; every master
		/// lookup in this class reads it.
		/// </summary>
		protected MasterRepository _masters;

		public int ImageId {
			get {
				return NpcEmpireDisplayMaster.ImageId;
			}
		}

		public string Name {
			get  {
				return NpcEmpireDisplayMaster.Name;
			}
		}

		public AllianceSummary AllianceSummary {
			get  {
				return null;
			}
		}

		public AllianceMembership AllianceMembership {
			get  {
				return null;
			}
		}

		public bool HasAlliance {
			get  {
				return false;
			}
		}

		public int? AssignmentImageId {
			get  {
				return null;
			}
		}

		public bool IsAnyUser {
			get  {
				return true;
			}
		}

		public UserRelationship Relationship {
			get  {
				return UserRelationship.Other;
			}
		}

		public int PresentWorldId {
			get  {
				return this.HomeWorldId;
			}
		}

		public bool IsNpc {
			get {
				return true;
			}
		}

		public ValiantInfo CreateValiantInfo ()
		{
			var npcEmpire = this.NpcEmpireDisplayMaster;
			var masterValiant = _masters.GetValiant (1.ToIdentity ());
			// A ValiantLevel of 1 or lower gives 0 experience without consulting the level
			// masters. Level 4 gives whatever GetRequiredExp returns for 4, read from the valiant
			// master whose identity is 1.
			var exp = this.ValiantLevel > 1 ? masterValiant.LevelMasters.GetRequiredExp (this.ValiantLevel) : 0;
			return new ValiantInfo (this.Id, this.Id, 1, npcEmpire.ValiantTemplateId, npcEmpire.ValiantSkinTemplateId, exp)
					.With (_masters);
		}

		public int Id {
			get;
			set;
		}

		public int NpcEmpireId {
			get;
			set;
		}

		public int NpcDisplayId {
			get;
			set;
		}

		public int ValiantLevel {
			get;
			set;
		}

		public int HomeWorldId {
			get;
			set;
		}

		public NpcUser()
		{
		}

		public NpcUser(int id, int npcEmpireId, int npcDisplayId, int valiantLevel, int homeWorldId)
		{
			Id = id;
			NpcEmpireId = npcEmpireId;
			NpcDisplayId = npcDisplayId;
			ValiantLevel = valiantLevel;
			HomeWorldId = homeWorldId;
		}

		/// <summary>
		/// Runs once before the type is first used, so the layout is registered before any record
		/// code asks TypeRepository about NpcUser. The factory lambda lets that code create
		/// instances through the parameterless constructor. Each field's index here must match the
		/// case numbers in the four accessors below.
		/// </summary>
		static NpcUser ()
		{
			TypeRepository.Register (typeof (NpcUser), new ComplexTypeInfo (typeof (NpcUser), new RecordFieldInfo [] {
				new RecordFieldInfo (typeof(int), "id", 0, true),
				new RecordFieldInfo (typeof(int), "npc_empire_id", 1, true),
				new RecordFieldInfo (typeof(int), "npc_display_id", 2, true),
				new RecordFieldInfo (typeof(int), "valiant_level", 3, true),
				new RecordFieldInfo (typeof(int), "home_world_id", 4, true)
			}, -112707360, () => new NpcUser (), null));
		}

		object IRecordAccessor.Get (int index)
		{
			// An index outside 0 to 4 returns null rather than throwing.
			switch (index) {
			case 0:
				return Id;
			case 1:
				return NpcEmpireId;
			case 2:
				return NpcDisplayId;
			case 3:
				return ValiantLevel;
			case 4:
				return HomeWorldId;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber (int index)
		{
			switch (index) {
			case 0:
				return (Number)Id;
			case 1:
				return (Number)NpcEmpireId;
			case 2:
				return (Number)NpcDisplayId;
			case 3:
				return (Number)ValiantLevel;
			case 4:
				return (Number)HomeWorldId;
			}
			return default(Number);
		}

		/// <summary>
		/// Each value is unboxed straight to int, so a boxed value of any other type throws
		/// InvalidCastException; unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
			case 0:
				Id = (int) value;
				break;
			case 1:
				NpcEmpireId = (int) value;
				break;
			case 2:
				NpcDisplayId = (int) value;
				break;
			case 3:
				ValiantLevel = (int) value;
				break;
			case 4:
				 HomeWorldId = (int) value;
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber (int index, Number value)
		{
			switch (index) {
			case 0:
				Id = (int)value;
				break;
			case 1:
				NpcEmpireId = (int)value;
				break;
			case 2:
				NpcDisplayId = (int)value;
				break;
			case 3:
				 ValiantLevel = (int)value;
				break;
			case 4:
				 HomeWorldId = (int)value;
				break;
			}
		}

		#region IIdentifiable

		Identity IIdentifiable.Id {
			get {
				return Id.ToIdentity ();
			}
		}

		#endregion


		MasterRepository MasterRepository {
			get { return _masters; }
		}

		#region IDependent implementation

		void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
		{
			_masters = repository;
		}

		#endregion

		/// <summary>
		/// Fetched anew from the repository on every read, with no caching, so changing
		/// NpcDisplayId changes Name and ImageId at once.
		/// </summary>
		public NpcEmpireDisplayMaster NpcEmpireDisplayMaster {
			get {
				return this.MasterRepository.GetNpcEmpireDisplay (NpcDisplayId);
			}
		}
	}
}
