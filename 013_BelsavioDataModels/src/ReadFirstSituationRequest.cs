/*
 * Carries the single integer id of a first-situation read request to the record layer, which
 * addresses it as field id at index 0, both as a boxed object and as a Number.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>첫사랑의 상황 조회 요청</summary>
	public struct ReadFirstSituationRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>이벤트 ID</summary>
		public Int32 Id { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadFirstSituationRequest(Int32 id)
		{
			this.Id = id;
		}
		
		/// <summary>
		/// The true flag on id matches the one index that GetNumber and SetNumber handle.
		/// </summary>
		static ReadFirstSituationRequest()
		{
			TypeRepository.Register(typeof(ReadFirstSituationRequest), new ComplexTypeInfo(typeof(ReadFirstSituationRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(Int32), "id", 0, true),
			}, 967890442, () => default(ReadFirstSituationRequest), null));
		}
		
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				
				default:
					return null;
			}
		}
		
		Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				
				default:
					return default;
			}
		}
		
		/// <summary>
		/// Unboxing to Int32 throws if value is null or a boxed non-Int32, and other indices are
		/// ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (Int32)value;
					break;
			}
		}
		
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (Int32)value;
					break;
			}
		}
	}
}
