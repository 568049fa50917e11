/*
 * Pairs a user id with an effective title master id as a two-field record registered with
 * TypeRepository. Both fields are ints flagged true at registration, so every accessor handles
 * indexes 0 and 1, either boxed as object or converted to Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GiveEffectiveTitleRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public int UserId { get; set; }

		public int EffectiveTitleMasterId { get; set; }

		#endregion

		#region Constructors

		public GiveEffectiveTitleRequest(
			int userId,
			int effectiveTitleMasterId)
		{
			this.UserId = userId;
			this.EffectiveTitleMasterId = effectiveTitleMasterId;
		}

		#endregion

		static GiveEffectiveTitleRequest()
		{
			TypeRepository.Register(typeof(GiveEffectiveTitleRequest), new ComplexTypeInfo(typeof(GiveEffectiveTitleRequest), new[]
			{
				new RecordFieldInfo(typeof(int), "user_id", 0, true),
				new RecordFieldInfo(typeof(int), "effective_title_master_id", 1, true),
			}, 630680077, () => new GiveEffectiveTitleRequest(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.UserId;
			case 1: return this.EffectiveTitleMasterId;
			}
			return null;
		}

		/// <summary>
		/// Example: with UserId 5 and EffectiveTitleMasterId 12, GetNumber(1) returns (Number)12
		/// and GetNumber(2) returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (Number)this.UserId;
			case 1: return (Number)this.EffectiveTitleMasterId;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.UserId = (int)value; break;
			case 1: this.EffectiveTitleMasterId = (int)value; break;
			}
		}

		/// <summary>
		/// Narrows the Number to int with an explicit conversion, so what happens to out-of-range
		/// values depends on Number's conversion operator.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 0: this.UserId = (int)value; break;
			case 1: this.EffectiveTitleMasterId = (int)value; break;
			}
		}

		#endregion
	}
}
