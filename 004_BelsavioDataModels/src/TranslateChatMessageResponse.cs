/*
 * Wraps a single message string as a one-field record accessed by index through IRecordAccessor.
 * The static constructor registers message at index 0, with New as the factory that creates empty
 * instances.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class TranslateChatMessageResponse : GeneratedCommon.Reflection.IRecordAccessor
	{
		public string Message { get; set; }

		public TranslateChatMessageResponse()
		{
		}

		public TranslateChatMessageResponse(string message)
		{
			Message = message;
		}

		/// <summary>
		/// A null x throws NullReferenceException when x.Message is read.
		/// </summary>
		public TranslateChatMessageResponse(TranslateChatMessageResponse x) : this(x.Message)
		{
		}

		static TranslateChatMessageResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(TranslateChatMessageResponse), (RecordTypeInfo)new ComplexTypeInfo(typeof(TranslateChatMessageResponse), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(string), "message", 0)
			}, -2018522313, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static TranslateChatMessageResponse New()
		{
			return new TranslateChatMessageResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			// Indices other than 0 return null, the same as an unset Message, so a null result
			// does not tell the two apart.
			if (index != 0)
				return null;
			return Message;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			Message = (string)value;
		}
	}
}
