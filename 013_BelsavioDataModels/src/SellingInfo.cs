/*
 * Holds an optional coin charge, optional loyalty points and a SellingType value as a record
 * registered with TypeRepository. All three fields are numeric, so the Number accessors cover
 * them, with the enum carried as its Int32 value.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public class SellingInfo : IRecordAccessor, IRecordNumberAccessor
	{
		static SellingInfo()
		{
			TypeRepository.Register(typeof(SellingInfo), new ComplexTypeInfo(typeof(SellingInfo), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(long?), "charge_coin", 0, true),
				new RecordFieldInfo(typeof(long?), "loyalty_point", 1, true),
				new RecordFieldInfo(typeof(SellingType), "type", 2, true)
			}, -2012621771, () => new SellingInfo(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return ChargeCoin;
				case 1: return LoyaltyPoint;
				case 2: return Type;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return ChargeCoin;
				case 1: return LoyaltyPoint;
				// The enum travels as its Int32 value; a Type whose underlying value is 2 yields
				// Number 2, and SetNumber reverses this through the same Int32 cast.
				case 2: return (Int32)Type;
				default: return Number.Zero;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Casting a null object to long? gives null, so a missing charge stays absent
					// rather than becoming zero.
					ChargeCoin = (long?)value;
					break;
				case 1:
					LoyaltyPoint = (long?)value;
					break;
				case 2:
					Type = (SellingType)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					ChargeCoin = (long?)value;
					break;
				case 1:
					LoyaltyPoint = (long?)value;
					break;
				case 2:
					Type = (SellingType)(Int32)value;
					break;
			}
		}
		public SellingInfo() { }
		public SellingInfo(long? chargeCoin, long? loyaltyPoint, SellingType type)
		{
			ChargeCoin = chargeCoin;
			LoyaltyPoint = loyaltyPoint;
			Type = type;
		}

		public long? ChargeCoin { get; set; }
		public long? LoyaltyPoint { get; set; }

		public SellingType Type { get; set; }
	}
}
