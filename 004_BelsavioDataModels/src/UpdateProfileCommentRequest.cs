/*
 * Wraps one comment string as a record field named comment at index 0. The static constructor
 * registers it with New as the factory, so the value can be read and written by index through
 * IRecordAccessor.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpdateProfileCommentRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public string Comment { get; set; }

		public UpdateProfileCommentRequest()
		{
		}

		public UpdateProfileCommentRequest(string comment)
		{
			// The string is stored as given, including null or empty.
			Comment = comment;
		}

		public UpdateProfileCommentRequest(UpdateProfileCommentRequest x) : this(x.Comment)
		{
		}

		static UpdateProfileCommentRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateProfileCommentRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateProfileCommentRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(string), "comment", 0)
			}, 1538577912, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateProfileCommentRequest New()
		{
			return new UpdateProfileCommentRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return Comment;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			// A non-string value throws InvalidCastException, while null is accepted.
			Comment = (string)value;
		}
	}
}
