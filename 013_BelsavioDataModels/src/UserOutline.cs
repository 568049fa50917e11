/*
 * Summary of another or the current player, as seen through the IUser interface. It holds world
 * ids, identity, display name, image, alliance info and an effective title id, all stored as
 * record fields. Alliance and world properties are derived from these fields. Relationship asks
 * the current user, held in the injected sync repository, how it relates to this outline. Title
 * lookup needs the master repository. Both repositories must be injected before those members are
 * read.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ユーザー概要。
	/// </summary>
	public class UserOutline
		: IUser, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		#region Repository

		protected SyncRepository _inventories;

		protected MasterRepository _masters;

		#endregion // Repository

		/// <summary>
		/// Judged only by whether an alliance summary exists, not by the membership.
		/// </summary>
		public bool HasAlliance
		{
			get { return (AllianceSummary != null); }
		}

		#region IUser

		/// <summary>
		/// True for the placeholder id reserved for "any user".
		/// </summary>
		public bool IsAnyUser
		{
			get { return (Id == User.AnyUserId); }
		}

		/// <summary>
		/// A leader inside an alliance gets image 0 before any membership mapping. Otherwise the
		/// image comes from the membership type, and it is null when the membership or its type is
		/// missing.
		/// </summary>
		public int? AssignmentImageId
		{
			get
			{
				if (HasAlliance && IsAllianceLeader)
					return 0;

				return AllianceMembership?.Type?.ToAllianceAssignmentImageId();
			}
		}

		public bool IsAllianceLeader
		{
			// Leadership means holding the top rank; with no membership it is false.
			get { return (AllianceMembership != null && AllianceMembership.Rank == AllianceMembership.MaxRank); }
		}

		/// <summary>
		/// Needs the sync repository and its current user item to be set, or this throws.
		/// </summary>
		public UserRelationship Relationship { get { return _inventories.User.Item.GetRelationship(this); } }

		/// <summary>
		/// A null visiting world means the user is at home.
		/// </summary>
		public bool IsInHomeWorld
		{
			get { return (!VisitingWorldId.HasValue); }
		}

		public int PresentWorldId
		{
			// Visiting 7 with home 3 gives 7; with no visiting world it gives 3.
			get { return VisitingWorldId ?? HomeWorldId; }
		}

		/// <summary>
		/// Outlines always describe real players.
		/// </summary>
		public bool IsNpc { get { return false; } }

		#endregion // IUser

		#region Record

		public int HomeWorldId { get; set; }

		public int? VisitingWorldId { get; set; }

		public int Id { get; set; }

		public int ImageId { get; set; }

		public string Name { get; set; }

		public AllianceSummary AllianceSummary { get; set; }

		public AllianceMembership AllianceMembership { get; set; }

		public int? EffectiveTitleMasterId { get; set; }

		public UserOutline()
		{
		}

		public UserOutline(int homeWorldId, int? visitingWorldId, int id, int imageId, string name, AllianceSummary allianceSummary, AllianceMembership allianceMembership, int? effectiveTitleMasterId)
		{
			HomeWorldId = homeWorldId;
			VisitingWorldId = visitingWorldId;
			Id = id;
			ImageId = imageId;
			Name = name;
			AllianceSummary = allianceSummary;
			AllianceMembership = allianceMembership;
			EffectiveTitleMasterId = effectiveTitleMasterId;
		}

		static UserOutline()
		{
			// The field order here sets the indices used by all four accessors below.
			TypeRepository.Register(typeof(UserOutline), new ComplexTypeInfo(typeof(UserOutline), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "home_world_id", 0, true),
				new RecordFieldInfo(typeof(int?), "visiting_world_id", 1, true),
				new RecordFieldInfo(typeof(int), "id", 2, true),
				new RecordFieldInfo(typeof(int), "image_id", 3, true),
				new RecordFieldInfo(typeof(string), "name", 4, false),
				new RecordFieldInfo(typeof(AllianceSummary), "alliance_summary", 5, false),
				new RecordFieldInfo(typeof(AllianceMembership), "alliance_membership", 6, false),
				new RecordFieldInfo(typeof(int?), "effective_title_master_id", 7, true),
			}, 2028548868, () => new UserOutline(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return HomeWorldId;
				case 1: return VisitingWorldId;
				case 2: return Id;
				case 3: return ImageId;
				case 4: return Name;
				case 5: return AllianceSummary;
				case 6: return AllianceMembership;
				case 7: return EffectiveTitleMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// Name, alliance summary and membership are objects, so they have no numeric form and read
		/// as default.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)HomeWorldId;
				case 1: return (Number)VisitingWorldId;
				case 2: return (Number)Id;
				case 3: return (Number)ImageId;
				case 7: return (Number)EffectiveTitleMasterId;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: HomeWorldId = (int)value; break;
				case 1: VisitingWorldId = (int?)value; break;
				case 2: Id = (int)value; break;
				case 3: ImageId = (int)value; break;
				case 4: Name = (string)value; break;
				case 5: AllianceSummary = (AllianceSummary)value; break;
				case 6: AllianceMembership = (AllianceMembership)value; break;
				case 7: EffectiveTitleMasterId = (int?)value; break;
			}
		}

		/// <summary>
		/// Only the numeric indices are written here; the others go through Set.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: HomeWorldId = (int)value; break;
				case 1: VisitingWorldId = (int?)value; break;
				case 2: Id = (int)value; break;
				case 3: ImageId = (int)value; break;
				case 7: EffectiveTitleMasterId = (int?)value; break;
			}
		}

		#endregion // Record

		#region IIdentifiable

		/// <summary>
		/// The int Id is converted into the shared Identity type.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }

		#endregion // IIdentifiable

		#region IDependent

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		private MasterRepository MasterRepository { get { return _masters; } }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		#endregion // IDependent

		#region IAssetRepository

		/// <summary>
		///  称号の取得。
		/// </summary>
		public EffectiveTitleMaster EffectiveTitleMaster
		{
			// Needs the master repository to be injected; the nullable title id is passed through
			// unchanged.
			get { return MasterRepository.GetEffectiveTitle(EffectiveTitleMasterId); }
		}

		#endregion // IAssetRepository
	}
}
