/*
 * Request record that names an alliance by AllianceId with an optional WorldId; both fields carry
 * the true flag and can be read and written as boxed objects and as Number values. Unlike the id
 * in the detail and profile-page requests, AllianceId is a plain int, so a default value carries 0
 * rather than null.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceAchievementsRequest :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public System.Nullable<System.Int32> WorldId { get; set; }
		public System.Int32 AllianceId { get; set; }

		public GetAllianceAchievementsRequest(System.Nullable<System.Int32> worldId, System.Int32 allianceId)
		{
			this.WorldId = worldId;
			this.AllianceId = allianceId;
		}
		static GetAllianceAchievementsRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceAchievementsRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceAchievementsRequest),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.Int32>), "world_id", 0, true),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32), "alliance_id", 1, true),
					},
					546308351,
					() => default(Belsavio.DataModels.GetAllianceAchievementsRequest),
					null
				)
			);
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.WorldId;
			case 1: return this.AllianceId;
			}
			return null;
		}
		/// <summary>
		/// Relies on Number's conversions from int? and from int; unknown slots give
		/// default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0: return this.WorldId;
			case 1: return this.AllianceId;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Slot 1 unboxes to int, so a null value throws NullReferenceException and a boxed long
		/// throws InvalidCastException; slot 0 accepts null as an empty WorldId.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.WorldId = (System.Nullable<System.Int32>)value; break;
			case 1: this.AllianceId = (System.Int32)value; break;
			}
		}
		/// <summary>
		/// Slot 0 goes through Number's conversion to int? and slot 1 through its conversion to
		/// int; Number decides how empty or out-of-range values convert.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			case 0: this.WorldId = (System.Nullable<System.Int32>)value; break;
			case 1: this.AllianceId = (System.Int32)value; break;
			}
		}
	}
}
