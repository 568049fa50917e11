/*
 * Holds an id, an array of LanguageMaster entries and a flag for whether a translator is enabled.
 * It is registered so the serializer can build it and access its three fields by index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterLanguage : SmallMaster, IRecordAccessor, IRecordNumberAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.Language;

		public LanguageMaster[] LanguageMasters { get; set; } = default!;

		public bool IsTranslatorEnabled { get; set; } = default!;

		public SmallMasterLanguage() { }

		public SmallMasterLanguage(int id, LanguageMaster[] languageMasters, bool isTranslatorEnabled)
		{
			Id = id;
			LanguageMasters = languageMasters;
			IsTranslatorEnabled = isTranslatorEnabled;
		}

		static SmallMasterLanguage()
		{
			// The bool field is flagged true alongside id, so it travels through the Number
			// accessors as well as through Get and Set.
			TypeRepository.Register(typeof(SmallMasterLanguage), new MergedChildTypeInfo(typeof(SmallMasterLanguage), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(LanguageMaster[]), "language_masters", 1),
				new RecordFieldInfo(typeof(bool), "is_translator_enabled", 2, true)
			}, -441121876, () => new SmallMasterLanguage(), 1, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.LanguageMasters;
				case 2:
					return this.IsTranslatorEnabled;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				// The bool is cast to Number, and the conversion is defined by Number, so the
				// value that true becomes is decided there.
				case 2:
					return (Number)this.IsTranslatorEnabled;
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.LanguageMasters = (LanguageMaster[])value;
					break;
				case 2:
					this.IsTranslatorEnabled = (bool)value;
					break;
			}
		}

		/// <summary>
		/// SetNumber(2, ...) converts back to bool through Number's explicit conversion, while
		/// Set(2, ...) needs a boxed bool; a boxed int there throws InvalidCastException.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 2:
					this.IsTranslatorEnabled = (bool)value;
					break;
			}
		}
	}
}
