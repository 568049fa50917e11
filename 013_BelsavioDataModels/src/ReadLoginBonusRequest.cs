/*
 * Holds the integer event id of a login bonus read request and exposes it to the record layer as
 * field id at index 0, readable and writable both as a boxed object and as a Number.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>로그인 보너스 조회 요청</summary>
	public struct ReadLoginBonusRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>이벤트 ID</summary>
		public Int32 Id { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadLoginBonusRequest(Int32 id)
		{
			this.Id = id;
		}
		
		static ReadLoginBonusRequest()
		{
			TypeRepository.Register(typeof(ReadLoginBonusRequest), new ComplexTypeInfo(typeof(ReadLoginBonusRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(Int32), "id", 0, true),
			}, 1045724664, () => default(ReadLoginBonusRequest), null));
		}
		
		/// <summary>
		/// Any index other than 0 returns null, while Get(0) always returns a boxed Int32, even
		/// when Id is 0.
		/// </summary>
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
		
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (Int32)value;
					break;
			}
		}
		
		/// <summary>
		/// Indices other than 0 are ignored.
		/// </summary>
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
