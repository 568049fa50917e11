/*
 * Models a player as a serializable record and derives alliance standing, world position and
 * permissions from it. Alliance authority comes from the MasterRepository by the membership's
 * rank. GetAllianceAuthorityTypeTo narrows that authority for a given target, and CanInduce reads
 * the result together with the relationship from UserExtensions to build a Permission set.
 * PresentWorldId and ConvertWorldIdForApi treat a null VisitingWorldId as being at home. Both
 * repositories must be injected before the properties that read them, and SetRepository passes
 * them on to whichever alliance and hero outlines are present at that moment.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class User : IUser, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, IIdentifiable
	{
		/// <summary>
		/// Sentinel id that IsAnyUser compares against: a User whose Id is -1 counts as any user.
		/// </summary>
		public static readonly int AnyUserId = -1;

		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		public AllianceAuthorityType AllianceAuthorityType {
			get {
				// When an alliance is set, AllianceMembership must also be set, because its Rank
				// selects the authority from the master table.
				return Alliance == null ? AllianceAuthorityType.None :
					_masters.AllianceAuthority.GetAuthorityType (AllianceMembership.Rank);
			}
		}

		/// <summary>
		/// Each check adds its flag independently. A target outside any alliance in the same world,
		/// when this user holds Induce authority, gets Induce | SendMail, while this user itself
		/// gets None.
		/// </summary>
		public Permission GetPermissionTo (User user)
		{
			var permission = Permission.None;
			if (CanInduce (user))
				permission |= Permission.Induce;
			if (CanSendMailTo (user))
				permission |= Permission.SendMail;
			return permission;
		}

		bool CanSendMailTo (User user)
		{
			// Every relationship other than Self allows mail, allies included.
			return this.GetRelationship (user) != UserRelationship.Self;
		}

		bool CanInduce (User user)
		{
			// Self and allies are ruled out first. For anyone else the narrowed authority decides,
			// and that narrowing keeps Induce only toward a target outside any alliance who is in
			// the same world.
			var relationship = this.GetRelationship (user);
			if (relationship == UserRelationship.Self || relationship == UserRelationship.Allied)
				return false;
			var authority = GetAllianceAuthorityTypeTo (user);
			return AllianceAuthorityTypeExtensions.HasFlag (authority, AllianceAuthorityType.Induce);
		}

		public int? AllianceAssignmentImageId {
			get {
				// Order matters: the leader gets image 0 even without an assignment type, and a
				// member with no type gets null.
				if (HasAlliance) {
					if (IsAllianceLeader)
						return 0;
					if (AllianceMembership.Type != null)
						return AssignmentImageId;
				}
				return null;
			}
		}

		public bool IsAllianceLeader {
			get {
				// Leader means holding the maximum rank; the result is false when there is no
				// membership.
				return AllianceMembership != null && AllianceMembership.Rank == AllianceMembership.MaxRank;
			}
		}

		public AllianceAuthorityType GetAllianceAuthorityTypeTo (IUser user)
		{
			// && binds tighter than ||, so the third test reads as "the target is in an alliance
			// whose id differs from ours". A target with no alliance passes through to the next
			// step.
			if (!HasAlliance || AllianceAuthorityType == AllianceAuthorityType.None
				|| user.HasAlliance && user.AllianceSummary.Id != AllianceSummary.Id) 
			{
				return AllianceAuthorityType.None;
			}
			
			var authority = AllianceAuthorityType;
			// A target with no alliance keeps only the Induce authority, and only when both users
			// are in the same world right now.
			if (!user.HasAlliance) {
				return PresentWorldId == user.PresentWorldId ? authority & AllianceAuthorityType.Induce : AllianceAuthorityType.None;
			}

			// KickOut applies only to members of strictly lower rank; equal rank loses it too.
			var isLowerRank = user.AllianceMembership.Rank < AllianceMembership.Rank;
			// Example: when our rank is 3, a rank 2 target keeps KickOut, and a rank 3 or rank 4
			// target loses it.
			if (!isLowerRank)
				authority &= ~AllianceAuthorityType.KickOut;
			
			// The leader, at rank 5, can never be the target of PromoteRank or Assign.
			if (user.AllianceMembership.Rank == AllianceMembership.MaxRank) {
				authority &= ~AllianceAuthorityType.PromoteRank;
				authority &= ~AllianceAuthorityType.Assign;
			}

			return authority;
		}

		public AllianceSummary AllianceSummary {
			get {
				return HasAlliance ? Alliance.Summary : null;
			}
		}

		public bool HasAlliance {
			get {
				return Alliance != null;
			}
		}
		
		public bool HasLonelyAlliance {
			get {
				return HasAlliance && Alliance.IsLonely;
			}
		}

		public int? AssignmentImageId {
			get {
				return HasAlliance ? AllianceMembership.Type?.ToAllianceAssignmentImageId () : null;
			}
		}

		public bool IsAnyUser {
			get { return Id == AnyUserId; }
		}

		public UserRelationship Relationship {
			// Classifies this user relative to the player held in the SyncRepository, so that
			// repository must be injected first.
			get { return _inventories.User.Item.GetRelationship (this); }
		}

		public bool IsInHomeWorld {
			get {
				return VisitingWorldId == null;
			}
		}

		public int PresentWorldId {
			get {
				// A visiting world overrides the home world: home 2 visiting 7 gives 7, and home 2
				// with no visit gives 2.
				return VisitingWorldId ?? HomeWorldId;
			}
		}

		public bool IsNpc {
			get {
				return false;
			}
		}

		/// <summary>
		/// Example with PresentWorldId 2: asking for world 2 gives null, and asking for world 5
		/// gives 5.
		/// </summary>
		public int? ConvertWorldIdForApi (int worldId)
		{
			// NOTE: 例えば自分がワールドAの世界に滞在している場合、
			//       'VisitingWorldId == WorldAId' もしくは 'VisitingWorldId == null'の場合が考えられるがどちらもWorldAIdを意味しているため、
			//       nullとして表現する。
			return PresentWorldId != worldId ? worldId : (int?)null;
		}

		public bool IsDominationAllianceLeader {
			get {
				// No effective title, or a title master that is not a king title, gives false.
				return EffectiveTitleMaster?.IsKing ?? false;
			}
		}

		public int Id {
			get;
			set;
		}

		public int Code {
			get;
			set;
		}

		public int ImageId {
			get;
			set;
		}

		public string Name {
			get;
			set;
		}

		public string Comment {
			get;
			set;
		}

        public MemorialTitleOutline MemorialTitle {
            get;
            set;
        }

		public int? EffectiveTitleMasterId {
			get;
			set;
		}

		public AllianceOutline Alliance {
			get;
			set;
		}

		public AllianceMembership AllianceMembership {
			get;
			set;
		}

		public ValiantOutline Hero {
			get;
			set;
		}

		public int HomeWorldId {
			get;
			set;
		}

		public int? VisitingWorldId {
			get;
			set;
		}

		public User()
		{
		}

		public User(int id, int code, int imageId, string name, string comment, MemorialTitleOutline memorialTitle, int? effectiveTitleMasterId, AllianceOutline alliance, AllianceMembership allianceMembership, ValiantOutline hero, int homeWorldId, int? visitingWorldId)
		{
			Id = id;
			Code = code;
			ImageId = imageId;
			Name = name;
			Comment = comment;
            MemorialTitle = memorialTitle;
			EffectiveTitleMasterId = effectiveTitleMasterId;
			Alliance = alliance;
			AllianceMembership = allianceMembership;
			Hero = hero;
			HomeWorldId = homeWorldId;
			VisitingWorldId = visitingWorldId;
		}

		static User ()
		{
			// Indexes must match the accessor switches. The fields flagged true here (0, 1, 2, 6,
			// 10, 11) are exactly the ones the numeric accessors handle.
			TypeRepository.Register (typeof (User), new ComplexTypeInfo (typeof (User), new RecordFieldInfo [] {
				new RecordFieldInfo (typeof(int), "id", 0, true),
				new RecordFieldInfo (typeof(int), "code", 1, true),
				new RecordFieldInfo (typeof(int), "image_id", 2, true),
				new RecordFieldInfo (typeof(string), "name", 3, false),
				new RecordFieldInfo (typeof(string), "comment", 4, false),
                new RecordFieldInfo (typeof(MemorialTitleOutline), "memorial_title", 5, false),
				new RecordFieldInfo (typeof(int?), "effective_title_master_id", 6, true),
				new RecordFieldInfo (typeof(AllianceOutline), "alliance", 7, false),
				new RecordFieldInfo (typeof(AllianceMembership), "alliance_membership", 8, false),
				new RecordFieldInfo (typeof(ValiantOutline), "hero", 9, false),
				new RecordFieldInfo (typeof(int), "home_world_id", 10, true),
				new RecordFieldInfo (typeof(int?), "visiting_world_id", 11, true)
			}, -2010792668, () => new User (), null));
		}

		object IRecordAccessor.Get (int index)
		{
			switch (index) {
			case 0:
				return Id;
			case 1:
				return Code;
			case 2:
				return ImageId;
			case 3:
				return Name;
			case 4:
				return Comment;
            case 5:
                    return MemorialTitle;
			case 6:
				return EffectiveTitleMasterId;
			case 7:
				return Alliance;
			case 8:
				return AllianceMembership;
			case 9:
				return Hero;
			case 10:
				return HomeWorldId;
			case 11:
				return VisitingWorldId;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber (int index)
		{
			switch (index) {
			case 0:
				return (Number) Id;
			case 1:
				return (Number) Code;
			case 2:
				return (Number) ImageId;
			case 6:
				return (Number) EffectiveTitleMasterId;
			case 10:
				return (Number) HomeWorldId;
			case 11:
				return (Number) VisitingWorldId;
			}
			return default(Number);
		}

		void IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
			case 0:
				Id = (int) value;
				break;
			case 1:
				Code = (int) value;
				break;
			case 2:
				ImageId = (int) value;
				break;
			case 3:
				Name = (string) value;
				break;
			case 4:
				Comment = (string) value;
				break;
            case 5:
                MemorialTitle = (MemorialTitleOutline) value;
				break;
			case 6:
				EffectiveTitleMasterId = (int?) value;
				break;
			case 7:
				Alliance = (AllianceOutline) value;
				break;
			case 8:
				AllianceMembership = (AllianceMembership) value;
				break;
			case 9:
				Hero = (ValiantOutline) value;
				break;
			case 10:
				HomeWorldId = (int) value;
				break;
			case 11:
				VisitingWorldId = (int?) value;
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber (int index, Number value)
		{
			switch (index) {
			case 0:
				Id = (int) value;
				break;
			case 1:
				Code = (int) value;
				break;
			case 2:
				ImageId = (int) value;
				break;
			case 6:
				EffectiveTitleMasterId = (int?) value;
				break;
			case 10:
				HomeWorldId = (int) value;
				break;
			case 11:
				VisitingWorldId = (int?) value;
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

		#region IDependent implementation

		/// <summary>
		/// Only the hero outline receives the SyncRepository; the alliance outline takes only the
		/// MasterRepository. Outlines assigned after injection are not reached, so set them first.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository (SyncRepository repository)
		{
			_inventories = repository;
			if (Hero != null)
				Hero.SetRepository (repository);
		}

		#endregion

		MasterRepository MasterRepository {
			get { return _masters; }
		}

		#region IDependent implementation

		void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
		{
			_masters = repository;
			if (Alliance != null)
				Alliance.SetRepository (repository);
			if (Hero != null)
				Hero.SetRepository (repository);
		}

		#endregion

		public EffectiveTitleMaster EffectiveTitleMaster {
			// Looked up afresh on each read by EffectiveTitleMasterId, which may be null.
			get { return this.MasterRepository.GetEffectiveTitle (EffectiveTitleMasterId); }
		}

		/// <summary>
		/// Bit flags combined by GetPermissionTo; test them with PermissionExtensions.HasFlag.
		/// </summary>
		[Flags]
		public enum Permission
		{
			None = 0,
			SendMail = 1 << 0,
			Induce = 1 << 1,
		}

		/// <summary>
		/// A player's name and memorial title, as a detail dialog shows them.
		/// </summary>
		public class Outline
		{
			public Outline(string name, MemorialTitleOutline memorialTitle)
			{
				Name = name;
				MemorialTitle = memorialTitle;
			}

			public string Name { get; private set; }

			public MemorialTitleOutline MemorialTitle { get; private set; }
		}
	}

	public static class PermissionExtensions
	{
		public static bool HasFlag (this User.Permission self, User.Permission target)
		{
			// True only when every bit of target is set in self, so a target of None always
			// returns true.
			return (self & target) == target;
		}
	}
}
