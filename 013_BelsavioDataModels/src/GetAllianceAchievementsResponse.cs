/*
 * Response record with a single field, an array of Achievement at slot 0, exposed to the
 * reflection layer through Get and Set; it has no numeric field, so GetNumber returns
 * default(Number) and SetNumber does nothing. A default instance has a null array.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceAchievementsResponse :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public Belsavio.DataModels.Achievement[] Achievements { get; set; }

		public GetAllianceAchievementsResponse(Belsavio.DataModels.Achievement[] achievements)
		{
			this.Achievements = achievements;
		}
		static GetAllianceAchievementsResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceAchievementsResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceAchievementsResponse),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.Achievement[]), "achievements", 0, false),
					},
					-827871003,
					() => default(Belsavio.DataModels.GetAllianceAchievementsResponse),
					null
				)
			);
		}
		/// <summary>
		/// Returns the array reference itself, not a copy, so changes made through it show up in
		/// this record.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.Achievements;
			}
			return null;
		}
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Stores the array reference passed in; null is accepted, and a value of any other type
		/// throws InvalidCastException.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.Achievements = (Belsavio.DataModels.Achievement[])value; break;
			}
		}
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
}
