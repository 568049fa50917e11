/*
 * Carries one integer, WorldAbilityMasterId, for a decide-wish request. The static constructor
 * registers it as "world_ability_master_id" at index 0 so that the index-based Get and Set can
 * read and write it. The class has no repository dependencies.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class DecideWishRequest : IRecordAccessor
	{
		
		private static DecideWishRequest New()
		{
			return new DecideWishRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.WorldAbilityMasterId;
	default:
				return null;
				}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.WorldAbilityMasterId = (System.Int32)value; return;
				}
		}
		public int WorldAbilityMasterId { get; set; }
		
		public DecideWishRequest(){}
		public DecideWishRequest(int worldAbilityMasterId)
		{
			this.WorldAbilityMasterId = worldAbilityMasterId;
		}
		/// <summary>
		/// Copies through the value constructor, since an int needs no cloning.
		/// </summary>
		public DecideWishRequest(DecideWishRequest x): this(x.WorldAbilityMasterId){}
		static DecideWishRequest()
		{
			TypeRepository.Register(typeof(DecideWishRequest), new ComplexTypeInfo(typeof(DecideWishRequest), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(int), "world_ability_master_id", 0), }, -547162857, New));
			
		}
	}
}
