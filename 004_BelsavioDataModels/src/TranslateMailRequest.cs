/*
 * Holds a report identifier and a language code as a two-field record for index-based access
 * through IRecordAccessor. The static constructor maps id to index 0 and language_code to index 1,
 * with New supplying empty instances, and Get and Set use the same indices.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class TranslateMailRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public ReportId Id { get; set; }

		public string LanguageCode { get; set; }

		public TranslateMailRequest()
		{
		}

		public TranslateMailRequest(ReportId id, string languageCode)
		{
			// A null id leaves Id null; otherwise Id is set from DeepClone of the argument, while
			// languageCode is stored as passed.
			if (id != null)
				Id = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(id);
			LanguageCode = languageCode;
		}

		public TranslateMailRequest(TranslateMailRequest x) : this(x.Id, x.LanguageCode)
		{
		}

		static TranslateMailRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(TranslateMailRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(TranslateMailRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[2]
			{
				new RecordFieldInfo(typeof(ReportId), "id", 0),
				new RecordFieldInfo(typeof(string), "language_code", 1)
			}, -1175577797, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static TranslateMailRequest New()
		{
			return new TranslateMailRequest();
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
			// Indices outside 0 and 1 leave the object unchanged.
			switch (index)
			{
			case 0:
				Id = (ReportId)value;
				break;
			case 1:
				LanguageCode = (string)value;
				break;
			}
		}
	}
}
