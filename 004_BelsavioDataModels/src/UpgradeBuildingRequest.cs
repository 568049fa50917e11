/*
 * Holds a place id and an Instantly flag for a building upgrade request, and lets a generic record
 * layer read and write them through indices 0 and 1. The static constructor registers those
 * indices under the names place_id and instantly, together with New as the parameterless factory.
 */
using System;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpgradeBuildingRequest : IRecordAccessor
	{
		
		// System.Int32
		public Int32 PlaceId { get; set; }
		// System.Boolean
		public Boolean Instantly { get; set; }
		
		public UpgradeBuildingRequest() {}
		public UpgradeBuildingRequest(Int32 placeId, Boolean instantly)
		{
			this.PlaceId = placeId;
			this.Instantly = instantly;
		}
		public UpgradeBuildingRequest(UpgradeBuildingRequest x) : this(x.PlaceId, x.Instantly) { }
		
		static UpgradeBuildingRequest()
		{
			TypeRepository.Register(typeof(UpgradeBuildingRequest), new ComplexTypeInfo(typeof(UpgradeBuildingRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32), "place_id", 0), new RecordFieldInfo(typeof(Boolean), "instantly", 1) }, 1486514815, New));
		}
		private static UpgradeBuildingRequest New()
		{
			return new UpgradeBuildingRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.PlaceId;
				case 1: return this.Instantly;
				default: return null;
			}
		}
		/// <summary>
		/// Unboxing a null value into Int32 or Boolean throws NullReferenceException, and a boxed
		/// value of another type throws InvalidCastException; unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.PlaceId = (Int32)value; break;
				case 1: this.Instantly = (Boolean)value; break;
			}
		}
	}
}
