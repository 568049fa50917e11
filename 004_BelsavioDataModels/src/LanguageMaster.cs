/*
 * Holds one language entry, a code and a display name. It is registered as a two-field complex
 * type and can be read and written by index. Its identity for IIdentifiable is built from
 * LanguageCode alone, so Name plays no part in it.
 */
using System;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class LanguageMaster : IRecordAccessor, IIdentifiable
	{
		public String LanguageCode { get; set; }
		public String Name { get; set; }

		public LanguageMaster()
		{
		}

		/// <summary>
		/// Both strings are stored as given. Sharing them is harmless because strings are
		/// immutable.
		/// </summary>
		public LanguageMaster(String languageCode, String name)
		{
			LanguageCode = languageCode;
			Name = name;
		}
		
		public LanguageMaster(LanguageMaster x) : this(x.LanguageCode, x.Name) { }

		static LanguageMaster()
		{
			TypeRepository.Register(typeof(LanguageMaster), new ComplexTypeInfo(typeof(LanguageMaster), new[] { new RecordFieldInfo(typeof(String), "language_code", 0), new RecordFieldInfo(typeof(String), "name", 1) }, -953156830, () => new LanguageMaster()));
		}

		private static LanguageMaster New() { return new LanguageMaster(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return LanguageCode; }
				case 1: { return Name; }
			}
			// Indexes other than 0 and 1 fall out of the switch and return null.
			return null;
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { LanguageCode = (String)value; return; }
				case 1: { Name = (String)value; return; }
			}
		}
		
		Identity IIdentifiable.Id
		{
			get
			{
				// LanguageCode is the key, so changing it changes the identity this object
				// reports.
				return new Identity((object)LanguageCode);
			}
		}
	}
}
