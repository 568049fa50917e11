/*
 * Carries an integer id, a subject, a body and an importance flag as a four-field record. The
 * static constructor registers them as id, subject, body and is_important at indices 0 through 3,
 * with New as the factory. Get and Set switch on those same indices to read and assign the
 * matching property.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpdateAllianceBoardItemRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public int Id { get; set; }

		public string Subject { get; set; }

		public string Body { get; set; }

		public bool IsImportant { get; set; }

		public UpdateAllianceBoardItemRequest()
		{
		}

		/// <summary>
		/// All four values are stored as given, and none is passed through DeepClone.
		/// </summary>
		public UpdateAllianceBoardItemRequest(int id, string subject, string body, bool isImportant)
		{
			Id = id;
			Subject = subject;
			Body = body;
			IsImportant = isImportant;
		}

		public UpdateAllianceBoardItemRequest(UpdateAllianceBoardItemRequest x) : this(x.Id, x.Subject, x.Body, x.IsImportant)
		{
		}

		static UpdateAllianceBoardItemRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateAllianceBoardItemRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateAllianceBoardItemRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[4]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "subject", 1),
				new RecordFieldInfo(typeof(string), "body", 2),
				new RecordFieldInfo(typeof(bool), "is_important", 3)
			}, 1522488896, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateAllianceBoardItemRequest New()
		{
			return new UpdateAllianceBoardItemRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				// Id and IsImportant come back boxed, so reading index 0 yields an object wrapping
				// the int.
				return Id;
			case 1:
				return Subject;
			case 2:
				return Body;
			case 3:
				return IsImportant;
			default:
				return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				// Unboxing a null here or at index 3 throws NullReferenceException; indices 1 and
				// 2 accept null.
				Id = (int)value;
				break;
			case 1:
				Subject = (string)value;
				break;
			case 2:
				Body = (string)value;
				break;
			case 3:
				IsImportant = (bool)value;
				break;
			}
		}
	}
}
