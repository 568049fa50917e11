/*
 * Lightweight view of another user: world ids, identity, alliance summary, membership and title
 * id, with helpers for alliance status, present world and relationship to the current player. It
 * is filled by the reflection registry through New, Get and Set. It reads a MasterRepository for
 * its title and a SyncRepository for Relationship, each injected through SetRepository before
 * those members are read. Unlike User, its SetRepository methods store the repository and pass it
 * to no nested record.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
	using GeneratedCommon.Reflection;
	
	public  partial class UserOutline :  IUser, WelneLio.Inventories.IIdentifiable ,GeneratedCommon.IDependent<MasterRepository>,GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Reflection.IRecordAccessor
	{
		protected MasterRepository _masters;
		
		protected SyncRepository _inventories;
		public bool HasAlliance
		{
			get
			{
				// Alliance membership is judged by the presence of the summary, not of
				// AllianceMembership.
				return AllianceSummary != null;
			}
		}
		
		
		
		public bool IsAnyUser
		{
			get
			{
				return Id == User.AnyUserId;
			}
		}
		
		
		public int? AssignmentImageId
		{
			get
			{
			 		// Leaders with an alliance get 0; everyone else gets the image for their
			 		// membership type, or null when either the membership or its type is missing.
			 		if (HasAlliance && IsAllianceLeader) return 0;
						return AllianceMembership?.Type?.ToAllianceAssignmentImageId();
					
			}
		}
		
		
		public bool IsAllianceLeader
		{
			get
			{
				// Same leader rule as User: a rank of exactly 5.
				return AllianceMembership != null && AllianceMembership.Rank == 5;
			}
		}
		public UserRelationship Relationship
		{
			get
			{
				// Requires the SyncRepository; the current player's User decides the relationship.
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
				// e.g. home 4 visiting 9 gives 9; without a visit it is 4.
				return VisitingWorldId ?? HomeWorldId;
			}
		}
		
		public UserOutline()
		{
		}
		
		public UserOutline(int homeWorldId, int? visitingWorldId, int id, int imageId, string name, AllianceSummary allianceSummary, AllianceMembership allianceMembership, int? effectiveTitleMasterId)
		{
			this.HomeWorldId = homeWorldId;
			this.VisitingWorldId = visitingWorldId;
			this.Id = id;
			this.ImageId = imageId;
			this.Name = name;
			// Summary and membership are deep-cloned; a null argument leaves the property null.
			if (allianceSummary != null) this.AllianceSummary = allianceSummary.DeepClone();
			if (allianceMembership != null) this.AllianceMembership = allianceMembership.DeepClone();
			this.EffectiveTitleMasterId = effectiveTitleMasterId;
		}
		
		public UserOutline(UserOutline x) : this(x.HomeWorldId, x.VisitingWorldId, x.Id, x.ImageId, x.Name, x.AllianceSummary, x.AllianceMembership, x.EffectiveTitleMasterId)
		{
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
		public int Id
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
		public AllianceSummary AllianceSummary
		{
			get;
			set;
		}
		public AllianceMembership AllianceMembership
		{
			get;
			set;
		}
		public int? EffectiveTitleMasterId
		{
			get;
			set;
		}
		
		static UserOutline()
		{
			// Field order here, starting with home_world_id at 0, must stay in step with the
			// switch cases of Get and Set.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UserOutline),new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UserOutline), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "home_world_id", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof( int? ), "visiting_world_id", 1), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 2), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 3), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 4), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceSummary), "alliance_summary", 5), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceMembership), "alliance_membership", 6), new GeneratedCommon.Reflection.RecordFieldInfo(typeof( int? ), "effective_title_master_id", 7)}, 1230883158, New, null));
		}
		
		private static UserOutline New() => new UserOutline();
		
		/// <summary>
		/// Unknown indices return null here, Set ignores them, and a value of the wrong type makes
		/// Set's cast throw.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.HomeWorldId;
				case 1: return this.VisitingWorldId;
				case 2: return this.Id;
				case 3: return this.ImageId;
				case 4: return this.Name;
				case 5: return this.AllianceSummary;
				case 6: return this.AllianceMembership;
				case 7: return this.EffectiveTitleMasterId;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.HomeWorldId = (int)value; break;
				case 1: this.VisitingWorldId = (int? )value; break;
				case 2: this.Id = (int)value; break;
				case 3: this.ImageId = (int)value; break;
				case 4: this.Name = (string)value; break;
				case 5: this.AllianceSummary = (AllianceSummary)value; break;
				case 6: this.AllianceMembership = (AllianceMembership)value; break;
				case 7: this.EffectiveTitleMasterId = (int? )value; break;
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
		}				void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}		public EffectiveTitleMaster EffectiveTitleMaster
		{
			get
			{
				// Reads from the master repository, so it must be set first.
				return _masters.GetEffectiveTitle(EffectiveTitleMasterId);
			}
		}void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}	}
}
#pragma warning restore 1591
