/*
 * Holds a chat identifier and a language code as a two-field record that IRecordAccessor reads and
 * writes by index. The static constructor runs before the type is first used and registers id at
 * index 0 and language_code at index 1, with New as the parameterless factory. These indices must
 * stay in step with Get and Set.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class TranslateChatMessageRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public ChatId Id { get; set; }

		public string LanguageCode { get; set; }

		public TranslateChatMessageRequest()
		{
		}

		public TranslateChatMessageRequest(ChatId id, string languageCode)
		{
			// Only Id goes through DeepClone, and a null id leaves Id null; the string is assigned
			// as given.
			if (id != null)
				Id = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(id);
			LanguageCode = languageCode;
		}

		public TranslateChatMessageRequest(TranslateChatMessageRequest x) : this(x.Id, x.LanguageCode)
		{
		}

		static TranslateChatMessageRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(TranslateChatMessageRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(TranslateChatMessageRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[2]
			{
				new RecordFieldInfo(typeof(ChatId), "id", 0),
				new RecordFieldInfo(typeof(string), "language_code", 1)
			}, 245444380, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static TranslateChatMessageRequest New()
		{
			return new TranslateChatMessageRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Id;
			case 1:
				return LanguageCode;
			default:
				return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			// Unknown indices are ignored, and a value of the wrong type throws
			// InvalidCastException at the cast.
			switch (index)
			{
			case 0:
				Id = (ChatId)value;
				break;
			case 1:
				LanguageCode = (string)value;
				break;
			}
		}
	}
}
