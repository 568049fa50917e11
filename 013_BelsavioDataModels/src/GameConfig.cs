/*
 * Holds a set of configuration values (URLs, application identifiers, version strings and one
 * development flag) as a mutable record that the GeneratedCommon reflection layer can read and
 * write by field slot number. The static constructor registers a ComplexTypeInfo that describes
 * all nineteen fields with their slot numbers, and the Get/Set and GetNumber/SetNumber switches
 * map those same numbers onto the properties. The slot numbers in the registration and in the four
 * switches must agree, so adding or moving a field means editing all five places and the long
 * constructor together. Only UnderDevelopment can be reached through the number accessors.
 */
using System;


namespace Belsavio.DataModels
{
	public class GameConfig :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public String LoginServerUrl { get; set; }
		public String StoreUrl { get; set; }
		public String ReviewUrl { get; set; }
		public String OfficialUrl { get; set; }
		public String TermsOfServiceUrl { get; set; }
		public String TradeUrl { get; set; }
		public String SettlementUrl { get; set; }
		public String PrivacyPolicyUrl { get; set; }
		public String TwitterUrl { get; set; }
		public String Gu3NativeBaseUrl { get; set; }
		public String Gu3AppName { get; set; }
		public String TorvatraChargeUrl { get; set; }
		public String SupportEmail { get; set; }
		public String ResourceTarget { get; set; }
		public String AssetVersion { get; set; }
		public String ClientVersion { get; set; }
		public String BuildNumber { get; set; }
		public Boolean UnderDevelopment { get; set; }
		public String ChatEngineApplicationId { get; set; }

		/// <summary>
		/// Leaves every string null and UnderDevelopment false; the factory registered in the
		/// static constructor calls this constructor, so values then have to come in through the
		/// setters or Set.
		/// </summary>
		public GameConfig()
		{
		}
		/// <summary>
		/// Assigns the nineteen arguments in declaration order and stores each as given, with no
		/// null or format checks.
		/// </summary>
		public GameConfig(String loginServerUrl, String storeUrl, String reviewUrl, String officialUrl, String termsOfServiceUrl, String tradeUrl, String settlementUrl, String privacyPolicyUrl, String twitterUrl, String gu3NativeBaseUrl, String gu3AppName, String torvatraChargeUrl, String supportEmail, String resourceTarget, String assetVersion, String clientVersion, String buildNumber, Boolean underDevelopment, String chatEngineApplicationId)
		{
			this.LoginServerUrl = loginServerUrl;
			this.StoreUrl = storeUrl;
			this.ReviewUrl = reviewUrl;
			this.OfficialUrl = officialUrl;
			this.TermsOfServiceUrl = termsOfServiceUrl;
			this.TradeUrl = tradeUrl;
			this.SettlementUrl = settlementUrl;
			this.PrivacyPolicyUrl = privacyPolicyUrl;
			this.TwitterUrl = twitterUrl;
			this.Gu3NativeBaseUrl = gu3NativeBaseUrl;
			this.Gu3AppName = gu3AppName;
			this.TorvatraChargeUrl = torvatraChargeUrl;
			this.SupportEmail = supportEmail;
			this.ResourceTarget = resourceTarget;
			this.AssetVersion = assetVersion;
			this.ClientVersion = clientVersion;
			this.BuildNumber = buildNumber;
			this.UnderDevelopment = underDevelopment;
			this.ChatEngineApplicationId = chatEngineApplicationId;
		}
		/// <summary>
		/// Runs once, before the class is first used, and registers its field metadata with
		/// TypeRepository. Each RecordFieldInfo gives the field type, its name, its slot number
		/// (0–18) and a flag that is true only for UnderDevelopment, the one field the number
		/// accessors also handle. The names here are the property names themselves, unlike the
		/// snake_case names used by the other records in this namespace.
		/// </summary>
		static GameConfig()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GameConfig),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GameConfig),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "LoginServerUrl", 0, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "StoreUrl", 1, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "ReviewUrl", 2, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "OfficialUrl", 3, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "TermsOfServiceUrl", 4, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "TradeUrl", 5, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "SettlementUrl", 6, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "PrivacyPolicyUrl", 7, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "TwitterUrl", 8, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "Gu3NativeBaseUrl", 9, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "Gu3AppName", 10, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "TorvatraChargeUrl", 11, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "SupportEmail", 12, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "ResourceTarget", 13, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "AssetVersion", 14, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "ClientVersion", 15, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "BuildNumber", 16, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Boolean), "UnderDevelopment", 17, true),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "ChatEngineApplicationId", 18, false),
					},
					-2026776432,
					() => new Belsavio.DataModels.GameConfig(),
					null
				)
			);
		}
		/// <summary>
		/// Returns the property stored at the slot, with UnderDevelopment boxed as a Boolean; for
		/// example, Get(13) yields ResourceTarget. Any index outside 0–18 returns null, which a
		/// caller cannot tell apart from a string field that holds null.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.LoginServerUrl;
			case 1: return this.StoreUrl;
			case 2: return this.ReviewUrl;
			case 3: return this.OfficialUrl;
			case 4: return this.TermsOfServiceUrl;
			case 5: return this.TradeUrl;
			case 6: return this.SettlementUrl;
			case 7: return this.PrivacyPolicyUrl;
			case 8: return this.TwitterUrl;
			case 9: return this.Gu3NativeBaseUrl;
			case 10: return this.Gu3AppName;
			case 11: return this.TorvatraChargeUrl;
			case 12: return this.SupportEmail;
			case 13: return this.ResourceTarget;
			case 14: return this.AssetVersion;
			case 15: return this.ClientVersion;
			case 16: return this.BuildNumber;
			case 17: return this.UnderDevelopment;
			case 18: return this.ChatEngineApplicationId;
			}
			return null;
		}
		/// <summary>
		/// Serves only slot 17 and relies on Number's conversion from Boolean; every other index,
		/// including the string slots, returns default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 17: return this.UnderDevelopment;
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Writes the boxed value into the property at the slot. A value of the wrong type throws
		/// InvalidCastException, a null value for slot 17 throws when it is unboxed to Boolean, and
		/// an index outside 0–18 is ignored without error.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.LoginServerUrl = (System.String)value; break;
			case 1: this.StoreUrl = (System.String)value; break;
			case 2: this.ReviewUrl = (System.String)value; break;
			case 3: this.OfficialUrl = (System.String)value; break;
			case 4: this.TermsOfServiceUrl = (System.String)value; break;
			case 5: this.TradeUrl = (System.String)value; break;
			case 6: this.SettlementUrl = (System.String)value; break;
			case 7: this.PrivacyPolicyUrl = (System.String)value; break;
			case 8: this.TwitterUrl = (System.String)value; break;
			case 9: this.Gu3NativeBaseUrl = (System.String)value; break;
			case 10: this.Gu3AppName = (System.String)value; break;
			case 11: this.TorvatraChargeUrl = (System.String)value; break;
			case 12: this.SupportEmail = (System.String)value; break;
			case 13: this.ResourceTarget = (System.String)value; break;
			case 14: this.AssetVersion = (System.String)value; break;
			case 15: this.ClientVersion = (System.String)value; break;
			case 16: this.BuildNumber = (System.String)value; break;
			case 17: this.UnderDevelopment = (Boolean)value; break;
			case 18: this.ChatEngineApplicationId = (System.String)value; break;
			}
		}
		/// <summary>
		/// Counterpart of GetNumber: only slot 17 is written, by converting the Number back to
		/// Boolean; every other index does nothing.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			case 17: this.UnderDevelopment = (Boolean)value; break;
			}
		}
	}
}
