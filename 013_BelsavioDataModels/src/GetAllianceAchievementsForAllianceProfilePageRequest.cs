/*
 * Request record with two optional integers, world_id at slot 0 and id at slot 1, both registered
 * with the true flag and both readable and writable as boxed objects and as Number values. Either
 * one may be null; nothing here requires a value.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceAchievementsForAllianceProfilePageRequest :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public System.Nullable<System.Int32> WorldId { get; set; }
		public System.Nullable<System.Int32> Id { get; set; }

		public GetAllianceAchievementsForAllianceProfilePageRequest(System.Nullable<System.Int32> worldId, System.Nullable<System.Int32> id)
		{
			this.WorldId = worldId;
			this.Id = id;
		}
		static GetAllianceAchievementsForAllianceProfilePageRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.Int32>), "world_id", 0, true),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.Int32>), "id", 1, true),
					},
					-1666592000,
					() => default(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest),
					null
				)
			);
		}
		/// <summary>
		/// Boxing an empty int? gives null, so a missing WorldId comes back the same as an unknown
		/// index.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.WorldId;
			case 1: return this.Id;
			}
			return null;
		}
		/// <summary>
		/// Relies on Number's conversion from int?, so a null WorldId or Id goes through that
		/// conversion and is not rejected here; unknown slots give default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0: return this.WorldId;
			case 1: return this.Id;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// The cast to int? lets a null object through as an empty value; a boxed value of any
		/// other type throws InvalidCastException.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.WorldId = (System.Nullable<System.Int32>)value; break;
			case 1: this.Id = (System.Nullable<System.Int32>)value; break;
			}
		}
		/// <summary>
		/// Writes through Number's conversion to int?; when called through the interface on a boxed
		/// struct, the change lands in the box.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			case 0: this.WorldId = (System.Nullable<System.Int32>)value; break;
			case 1: this.Id = (System.Nullable<System.Int32>)value; break;
			}
		}
	}
}
