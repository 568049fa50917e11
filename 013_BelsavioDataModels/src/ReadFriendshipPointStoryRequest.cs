/*
 * Holds the three identifiers of a friendship point story read request and registers them as id,
 * template_id and skin_template_id at indices 0 to 2. All three are flagged numeric, and the
 * object and number accessors each cover every index with the same mapping.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>발렌타인 회상 상세 조회 임시 Request</summary>
	public struct ReadFriendshipPointStoryRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>프로덕션 ID</summary>
		public Int32 Id { get; set; }
		
		/// <summary>회상 ID</summary>
		public Int32 TemplateId { get; set; }
		
		/// <summary>스킨 ID</summary>
		public Int32? SkinTemplateId { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadFriendshipPointStoryRequest(Int32 id, Int32 templateId, Int32? skinTemplateId)
		{
			this.Id = id;
			this.TemplateId = templateId;
			this.SkinTemplateId = skinTemplateId;
		}
		
		static ReadFriendshipPointStoryRequest()
		{
			TypeRepository.Register(typeof(ReadFriendshipPointStoryRequest), new ComplexTypeInfo(typeof(ReadFriendshipPointStoryRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(Int32), "id", 0, true),
				new RecordFieldInfo(typeof(Int32), "template_id", 1, true),
				new RecordFieldInfo(typeof(Int32?), "skin_template_id", 2, true),
			}, 2006931612, () => default(ReadFriendshipPointStoryRequest), null));
		}
		
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				
				case 1:
					return this.TemplateId;
				
				// A null SkinTemplateId boxes to a null reference, so Get(2) then looks the same
				// as an out-of-range index.
				case 2:
					return this.SkinTemplateId;
				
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
				
				case 1:
					return (Number)this.TemplateId;
				
				// Casts the nullable skin id rather than a plain Int32, so it relies on a Number
				// conversion from Int32?.
				case 2:
					return (Number)this.SkinTemplateId;
				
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
				
				case 1:
					this.TemplateId = (Int32)value;
					break;
				
				// Accepts null or a boxed Int32, whereas indices 0 and 1 need a non-null boxed
				// Int32 and throw otherwise.
				case 2:
					this.SkinTemplateId = (Int32?)value;
					break;
			}
		}
		
		/// <summary>
		/// When called through the interface on a boxed copy, only that box changes, and indices
		/// beyond 2 are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (Int32)value;
					break;
				
				case 1:
					this.TemplateId = (Int32)value;
					break;
				
				case 2:
					this.SkinTemplateId = (Int32?)value;
					break;
			}
		}
	}
}
