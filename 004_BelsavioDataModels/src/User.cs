/*
 * User record with alliance, title and world data, plus rules that derive what one user may do to
 * another. GetPermissionTo combines a relationship check with GetAllianceAuthorityTypeTo, which
 * reads the alliance authority table from the MasterRepository using membership ranks. Both
 * repositories must be injected through the two SetRepository methods before
 * AllianceAuthorityType, EffectiveTitleMaster or Relationship are read. The reflection registry
 * creates and fills instances field by field through New, Get and Set.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
	using System;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	
	public static  partial class PermissionExtensions
	{
		
		/// <summary>
		/// True when every bit of target is set in self; e.g. self SendMail|Induce (3) with target
		/// Induce (2) gives 3 &amp; 2 = 2, so true, and a target of None is always true.
		/// </summary>
		public static bool HasFlag(this User.Permission self, User.Permission target) => (self & target) == target;
		
	}
	public  partial class User :  IUser, WelneLio.Inventories.IIdentifiable ,GeneratedCommon.IDependent<MasterRepository>,GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Reflection.IRecordAccessor
	{
		public User()
		{
		}
		
		/// <summary>
		/// Nested records are deep-cloned so the new user shares no mutable parts with its sources;
		/// null ones stay null.
		/// </summary>
		public User(int id, int code, int imageId, string name, string comment, MemorialTitleOutline memorialTitle, int? effectiveTitleMasterId, AllianceOutline alliance, AllianceMembership allianceMembership, ValiantOutline hero, int homeWorldId, int? visitingWorldId)
		{
			this.Id = id;
			this.Code = code;
			this.ImageId = imageId;
			this.Name = name;
			this.Comment = comment;
			if (memorialTitle != null) this.MemorialTitle = memorialTitle.DeepClone();
			this.EffectiveTitleMasterId = effectiveTitleMasterId;
			if (alliance != null) this.Alliance = alliance.DeepClone();
			if (allianceMembership != null) this.AllianceMembership = allianceMembership.DeepClone();
			if (hero != null) this.Hero = hero.DeepClone();
			this.HomeWorldId = homeWorldId;
			this.VisitingWorldId = visitingWorldId;
		}
		
		public User(User x) : this(x.Id, x.Code, x.ImageId, x.Name, x.Comment, x.MemorialTitle, x.EffectiveTitleMasterId, x.Alliance, x.AllianceMembership, x.Hero, x.HomeWorldId, x.VisitingWorldId)
		{
		}
		
		public AllianceAuthorityType AllianceAuthorityType
		{
			get
			{
				// Without an alliance the result is None; with one, the own membership rank is
				// looked up in the master authority table.
				return Alliance == null ? AllianceAuthorityType.None : _masters.AllianceAuthority.GetAuthorityType(this.AllianceMembership.Rank);
			}
		}
		
		
		/// <summary>
		/// Builds a flag set: SendMail for anyone other than oneself, Induce when CanInduce allows
		/// it; a user checking themselves gets None.
		/// </summary>
		public User.Permission GetPermissionTo(User user)
		{
			var res = User.Permission.None;
			if (CanInduce(user)) res |= User.Permission.Induce;
			if (CanSendMailTo(user)) res |= User.Permission.SendMail;
			return res;
		}
		private bool CanSendMailTo(User user) => this.GetRelationship(user) != UserRelationship.Self;
		
		private bool CanInduce(User user)
		{
			var relationship = this.GetRelationship(user);
			// Self and allied users can never be induced, whatever authority this user holds.
			if (relationship == UserRelationship.Self || relationship ==  UserRelationship.Allied) return false;
			var authorityType = GetAllianceAuthorityTypeTo(user);
			return authorityType.HasFlag(AllianceAuthorityType.Induce);
		}
		public int? AllianceAssignmentImageId
		{
			get
			{
			 if (HasAlliance)
			 {
			 		// An alliance leader gets 0; other members get their assignment image only
			 		// when a membership type is set, and users without an alliance get null.
			 		if (IsAllianceLeader) return 0;
					if (AllianceMembership.Type.HasValue) return AssignmentImageId;
			 }
			 return null;
			}
		}
		
		
		public bool IsAllianceLeader
		{
			get
			{
				// A rank of exactly 5 counts as leader.
				return AllianceMembership != null && AllianceMembership.Rank == 5;
			}
		}
		
		public AllianceAuthorityType GetAllianceAuthorityTypeTo(User user)
		{
			// Gives None when this user has no alliance, has no authority in it, or the target
			// belongs to a different alliance; a target without an alliance passes this check.
			if (!(HasAlliance && AllianceAuthorityType != AllianceAuthorityType.None) || (user.HasAlliance && user.AllianceSummary.Id != this.AllianceSummary.Id)) return AllianceAuthorityType.None;
			var assume = AllianceAuthorityType;
			if (user.HasAlliance)
			{
			    // Delegation authority is kept only toward a lower-ranked non-leader; e.g. a rank
			    // 4 user keeps it toward rank 2 but loses it toward rank 4 or toward the leader.
			    var shouldDispelLeaderAuthority = user.AllianceMembership.Rank < this.AllianceMembership.Rank && !user.IsAllianceLeader;
			    if (!shouldDispelLeaderAuthority)
			    {
			        assume = assume & ~AllianceAuthorityType.InduceDelegation;
			    }
			    if (user.IsAllianceLeader)
			    {
			        // Toward the leader, accept and withdrawal authority are also removed.
			        assume = assume & ~(AllianceAuthorityType.InduceAccept | AllianceAuthorityType.InduceWithdrawal);
			    }
			    return assume;
			}
		    // For a target without an alliance, just the Induce bits survive, and only when both
		    // users are in the same present world.
		    return PresentWorldId == user.PresentWorldId ? assume & AllianceAuthorityType.Induce : AllianceAuthorityType.None;
		}
		public AllianceSummary AllianceSummary
		{
			get
			{
				return HasAlliance ? Alliance.Summary : null;
			}
		}
		public bool HasAlliance
		{
			get
			{
				return Alliance != null;
			}
		}
		
		
		public bool HasLonelyAlliance
		{
			get
			{
				return HasAlliance && Alliance.IsLonely;
			}
		}
		public int? AssignmentImageId
		{
			get
			{
			 		return HasAlliance ? AllianceMembership.Type?.ToAllianceAssignmentImageId() : null;
					
			}
		}
		
		
		public bool IsAnyUser
		{
			get
			{
				// AnyUserId is -1, so only a user with that id matches.
				return Id == AnyUserId;
			}
		}
		public UserRelationship Relationship
		{
			get
			{
				// Asks the current player's User, held in the SyncRepository, how it relates to
				// this one.
				return  _inventories.User.Item.GetRelationship(this);
			}
		}		
		
		public bool IsInHomeWorld
		{
			get
			{
				return !VisitingWorldId.HasValue;
			}
		}
		
		
		public int PresentWorldId
		{
			get
			{
				// A visiting world overrides the home world; e.g. home 2 visiting 5 gives 5, home
				// 2 with no visit gives 2.
				return VisitingWorldId ?? HomeWorldId;
			}
		}
		
		public int? ConvertWorldIdForApi(int worldId)
		{
			// Returns null when worldId is the world the user is in now and the id itself
			// otherwise; with present world 3, passing 3 gives null and 7 gives 7.
			return PresentWorldId != worldId ? worldId : (int?)null;
		}
		
		
		public bool IsDominationAllianceLeader
		{
			get
			{
				var effectiveTitleMaster = this.EffectiveTitleMaster;
				// False when the title lookup yields null, as well as when the title is not a king
				// title.
				return effectiveTitleMaster != null && effectiveTitleMaster.IsKing == true;
			}
		}
		
		public int Id
		{
			get;
			set;
		}
		public int Code
		{
			get;
			set;
		}
		public int ImageId
		{
			get;
			set;
		}
		public string Name
		{
			get;
			set;
		}
		public string Comment
		{
			get;
			set;
		}
		public MemorialTitleOutline MemorialTitle
		{
			get;
			set;
		}
		public int? EffectiveTitleMasterId
		{
			get;
			set;
		}
		public AllianceOutline Alliance
		{
			get;
			set;
		}
		public AllianceMembership AllianceMembership
		{
			get;
			set;
		}
		public ValiantOutline Hero
		{
			get;
			set;
		}
		public int HomeWorldId
		{
			get;
			set;
		}
		public int? VisitingWorldId
		{
			get;
			set;
		}
		
		public static readonly int AnyUserId;
		
		static User()
		{
			// Set before registration so AnyUserId is ready once the type has initialized.
			AnyUserId = -1;
			// Field indices in this table match the cases of Get and Set below.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(User),new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(User), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "code", 1), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 2), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 3), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "comment", 4), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(MemorialTitleOutline), "memorial_title", 5), new GeneratedCommon.Reflection.RecordFieldInfo(typeof( int? ), "effective_title_master_id", 6), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceOutline), "alliance", 7), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceMembership), "alliance_membership", 8), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(ValiantOutline), "hero", 9), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "home_world_id", 10), new GeneratedCommon.Reflection.RecordFieldInfo(typeof( int? ), "visiting_world_id", 11)}, -1517215599, New, null));
		}
		
		private static User New() => new User();
		
		/// <summary>
		/// Unknown indices return null here and are ignored by Set; a mismatched value type makes
		/// Set's cast throw.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Id;
				case 1: return this.Code;
				case 2: return this.ImageId;
				case 3: return this.Name;
				case 4: return this.Comment;
				case 5: return this.MemorialTitle;
				case 6: return this.EffectiveTitleMasterId;
				case 7: return this.Alliance;
				case 8: return this.AllianceMembership;
				case 9: return this.Hero;
				case 10: return this.HomeWorldId;
				case 11: return this.VisitingWorldId;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.Code = (int)value; break;
				case 2: this.ImageId = (int)value; break;
				case 3: this.Name = (string)value; break;
				case 4: this.Comment = (string)value; break;
				case 5: this.MemorialTitle = (MemorialTitleOutline)value; break;
				case 6: this.EffectiveTitleMasterId = (int? )value; break;
				case 7: this.Alliance = (AllianceOutline)value; break;
				case 8: this.AllianceMembership = (AllianceMembership)value; break;
				case 9: this.Hero = (ValiantOutline)value; break;
				case 10: this.HomeWorldId = (int)value; break;
				case 11: this.VisitingWorldId = (int? )value; break;
			}
		}		
		/// <summary>
		/// Identifiable.Id
		/// </summary>
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id
		{
			get
			{
				return this.Id;
			}
		}		
		protected MasterRepository _masters;
		
		protected SyncRepository _inventories;
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Passes the master repository on to the nested alliance and hero outlines when
			// present.
			if(Alliance != null) Alliance.SetRepository(repository);
			if(Hero != null) Hero.SetRepository(repository);
		}		public EffectiveTitleMaster EffectiveTitleMaster
		{
			get
			{
				// Needs the master repository to be set first; the id passed may be null.
				return _masters.GetEffectiveTitle(EffectiveTitleMasterId);
			}
		}void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// Passes the sync repository on to the hero outline when present.
			if(Hero != null) Hero.SetRepository(repository);
		}
		
		/// <summary>
		/// Flags enum, so permissions combine bitwise and are tested with the HasFlag extension
		/// above.
		/// </summary>
		[System.Flags]
		public  enum Permission 
		{
			None = 0,
			SendMail = 1,
			Induce = 2
		}	}
}
#pragma warning restore 1591
