/*
 * Request record with two optional integers, world_id at slot 0 and id at slot 1, which can be
 * read and written as boxed objects and as Number values. Its fields, flags and accessors follow
 * the same layout as the profile-page achievements request; only the registered type and the
 * number passed to ComplexTypeInfo differ.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceDetailRequest :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public System.Nullable<System.Int32> WorldId { get; set; }
		public System.Nullable<System.Int32> Id { get; set; }

		public GetAllianceDetailRequest(System.Nullable<System.Int32> worldId, System.Nullable<System.Int32> id)
		{
			this.WorldId = worldId;
			this.Id = id;
		}
		static GetAllianceDetailRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceDetailRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceDetailRequest),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.Int32>), "world_id", 0, true),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.Int32>), "id", 1, true),
					},
					14401973,
					() => default(Belsavio.DataModels.GetAllianceDetailRequest),
					null
				)
			);
		}
		/// <summary>
		/// Boxing an empty int? gives null, so a missing Id looks the same as an unknown slot.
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
		/// Converts through Number; unknown slots yield default(Number).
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
		/// A null value clears the field; a value of any other type throws InvalidCastException.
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
		/// Writes go into this struct, so when it is called on a boxed copy, the caller has to read
		/// the box back to see the change.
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
