/*
 * Holds a version string and a language code, registered under the wire names version and
 * language_code so it can be created through New and read or written by field index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;
namespace Belsavio.DataModels
{
	public class GetMastersOption : IRecordAccessor
	{
		static GetMastersOption()
		{
			TypeRepository.Register(typeof(GetMastersOption), new ComplexTypeInfo(typeof(GetMastersOption), new RecordFieldInfo[]{new RecordFieldInfo(typeof(string), "version", 0), new RecordFieldInfo(typeof(string), "language_code", 1)}, -17449102, New, null));
		}
		static object New()
		{
			return new GetMastersOption();
		}
		
		
		public string Version { get; set; }

		public string LanguageCode { get; set; }
		
 
		public GetMastersOption(){}
		public GetMastersOption(string version, string languageCode)
		{
			Version = version;
			LanguageCode = languageCode;
		}
		/// <summary>
		/// Copies both strings from x; a null x throws NullReferenceException before anything is
		/// set.
		/// </summary>
		public GetMastersOption(GetMastersOption x) : this(x.Version, x.LanguageCode) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Version;
				case 1: return this.LanguageCode;
				default: return null;
			}
		}
		/// <summary>
		/// Indexes other than 0 and 1 are ignored, and null is accepted for both fields.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Version = (string)value;
				break;
				case 1: LanguageCode = (string)value;
				break;
			}
		}
	}
}
