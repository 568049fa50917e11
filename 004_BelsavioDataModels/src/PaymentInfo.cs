/*
 * Holds two payment-wide values: whether a birth date is unregistered, and an optional remaining
 * value. It exposes them by position through IRecordAccessor. Its static constructor registers the
 * matching field table and a blank-instance factory with TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 課金全体の情報
	/// </summary>
	public class PaymentInfo : global::GeneratedCommon.Reflection.IRecordAccessor
	{
		public bool IsBirthDateUnregistered { get; set; }
		public int? RemainingValue { get; set; }

		public PaymentInfo()
		{
		}

		public PaymentInfo(bool isBirthDateUnregistered, int? remainingValue)
		{
			IsBirthDateUnregistered = isBirthDateUnregistered;
			RemainingValue = remainingValue;
		}

		public PaymentInfo(PaymentInfo x)
			: this(x.IsBirthDateUnregistered, x.RemainingValue)
		{
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:return IsBirthDateUnregistered;
				// Null when RemainingValue has no value, which is the same result as an unknown
				// index.
				case 1:return RemainingValue;
				default:return null;
			}
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing null to bool throws NullReferenceException, while position 1 accepts
				// null.
				case 0:IsBirthDateUnregistered = (bool)value;
					break;
				case 1:RemainingValue = (int?)value;
					break;
			}
		}

		static PaymentInfo()
		{
			TypeRepository.Register(typeof(PaymentInfo), new ComplexTypeInfo(
				typeof(PaymentInfo),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(bool), "is_birth_date_unregistered", 0),
					new RecordFieldInfo(typeof(int?), "remaining_value", 1),
				},
				1840159884,
				New,
				null
			));
		}

		static object New()
		{
			return new PaymentInfo();
		}
	}
}
