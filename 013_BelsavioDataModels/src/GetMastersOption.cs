/*
 * Carries two optional strings, a version and a language code, which serve as the option of the
 * master-fetch requests. It is a class, so copies of a request struct share one instance. It
 * registers both string fields with TypeRepository, and its parameterless constructor serves the
 * registered factory.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// マスタ取得オプション
	/// </summary>
	public partial class GetMastersOption:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// バージョンを指定する場合は入力
		/// </summary>
		public string Version { get; set; }

		/// <summary>
		/// 言語コードを指定する場合は入力
		/// </summary>
		public string LanguageCode { get; set; }
		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetMastersOption()
		{
		}

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetMastersOption(string version,string languageCode)
		{
			Version = version;
			LanguageCode = languageCode;
		}

		#region Serialization
		static GetMastersOption()
		{
			// Neither field has a numeric path, so both pass false, and GetNumber and SetNumber
			// ignore every index.
			TypeRepository.Register(typeof(GetMastersOption),new ComplexTypeInfo(
				typeof(GetMastersOption),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(string),"version",0,false),
					new RecordFieldInfo(typeof(string),"language_code",1,false),
				},
				8734191,
				()=>new GetMastersOption(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Version;

				case 1:
					return LanguageCode;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					// Null is accepted and leaves the value unset; a non-string value throws
					// InvalidCastException.
					Version = (string)value;
					break;

				case 1:
					LanguageCode = (string)value;
					break;

			}
		}
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{

			}
		}
		#endregion
	}
}
