/*
 * Carries a place id and an Instantly flag for deleting a building. The static constructor
 * registers them as "place_id" at index 0 and "instantly" at index 1, matching the indices used by
 * Get and Set.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class DeleteBuildingRequest : IRecordAccessor
	{
		
		private static DeleteBuildingRequest New()
		{
			return new DeleteBuildingRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.PlaceId;
				case 1: return this.Instantly;
	default:
				return null;
				}
		}

		/// <summary>
		/// Unknown indices are ignored. Unboxing does not convert between types, so index 0 needs a
		/// boxed int, and a boxed long there throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.PlaceId = (System.Int32)value; return;
				case 1: this.Instantly = (System.Boolean)value; return;
				}
		}
		public int PlaceId { get; set; }
		public bool Instantly { get; set; }
		
		public DeleteBuildingRequest(){}
		public DeleteBuildingRequest(int placeId, bool instantly)
		{
			this.PlaceId = placeId;
			this.Instantly = instantly;
		}
		public DeleteBuildingRequest(DeleteBuildingRequest x): this(x.PlaceId, x.Instantly){}
		static DeleteBuildingRequest()
		{
			TypeRepository.Register(typeof(DeleteBuildingRequest), new ComplexTypeInfo(typeof(DeleteBuildingRequest), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(int), "place_id", 0), 
				new RecordFieldInfo(typeof(bool), "instantly", 1), }, 1161252938, New));
			
		}
	}
}
