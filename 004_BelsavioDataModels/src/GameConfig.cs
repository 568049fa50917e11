/*
 * Holds client settings: a set of endpoint strings, support and version strings, a development
 * flag and a chat application id. The static constructor registers all 19 fields, with wire names
 * equal to the property names, so a generic reader can create an instance through New and fill it
 * by index through Set. Get and Set use the same 0 to 18 numbering as the registration table, and
 * every entry but index 17 is a string.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
	public class GameConfig : IRecordAccessor
	{
		static GameConfig()
		{
			// The order of entries defines each field's index, so inserting a field in the middle
			// shifts every later index and must be mirrored in the case numbers of Get and Set.
			TypeRepository.Register(typeof(GameConfig), new ComplexTypeInfo(typeof(GameConfig), new RecordFieldInfo[]{new RecordFieldInfo(typeof(string), "LoginServerUrl", 0), new RecordFieldInfo(typeof(string), "StoreUrl", 1), new RecordFieldInfo(typeof(string), "ReviewUrl", 2), new RecordFieldInfo(typeof(string), "OfficialUrl", 3), new RecordFieldInfo(typeof(string), "TermsOfServiceUrl", 4), new RecordFieldInfo(typeof(string), "TradeUrl", 5), new RecordFieldInfo(typeof(string), "SettlementUrl", 6), new RecordFieldInfo(typeof(string), "PrivacyPolicyUrl", 7), new RecordFieldInfo(typeof(string), "TwitterUrl", 8), new RecordFieldInfo(typeof(string), "Gu3NativeBaseUrl", 9), new RecordFieldInfo(typeof(string), "Gu3AppName", 10), new RecordFieldInfo(typeof(string), "TorvatraChargeUrl", 11), new RecordFieldInfo(typeof(string), "SupportEmail", 12), new RecordFieldInfo(typeof(string), "ResourceTarget", 13), new RecordFieldInfo(typeof(string), "AssetVersion", 14), new RecordFieldInfo(typeof(string), "ClientVersion", 15), new RecordFieldInfo(typeof(string), "BuildNumber", 16), new RecordFieldInfo(typeof(bool), "UnderDevelopment", 17), new RecordFieldInfo(typeof(string), "ChatEngineApplicationId", 18)}, -1433711693, New, null));
		}
		/// <summary>
		/// This factory is passed in the registration and returns an instance with every string
		/// null and UnderDevelopment false.
		/// </summary>
		static object New()
		{
			return new GameConfig();
		}
		
		
		public string LoginServerUrl { get; set; }

		public string StoreUrl { get; set; }

		public string ReviewUrl { get; set; }

		public string OfficialUrl { get; set; }

		public string TermsOfServiceUrl { get; set; }

		public string TradeUrl { get; set; }

		public string SettlementUrl { get; set; }

		public string PrivacyPolicyUrl { get; set; }

		public string TwitterUrl { get; set; }

		public string Gu3NativeBaseUrl { get; set; }

		public string Gu3AppName { get; set; }

		public string TorvatraChargeUrl { get; set; }

		public string SupportEmail { get; set; }

		public string ResourceTarget { get; set; }

		public string AssetVersion { get; set; }

		public string ClientVersion { get; set; }

		public string BuildNumber { get; set; }

		/// <summary>
		/// This is the only field that is not a string, and it stays false when never set.
		/// </summary>
		public bool UnderDevelopment { get; set; }

		public string ChatEngineApplicationId { get; set; }
		
 
		public GameConfig(){}
		/// <summary>
		/// Arguments follow the registration order, so the nineteenth value,
		/// chatEngineApplicationId, corresponds to index 18.
		/// </summary>
		public GameConfig(string loginServerUrl, string storeUrl, string reviewUrl, string officialUrl, string termsOfServiceUrl, string tradeUrl, string settlementUrl, string privacyPolicyUrl, string twitterUrl, string gu3NativeBaseUrl, string gu3AppName, string torvatraChargeUrl, string supportEmail, string resourceTarget, string assetVersion, string clientVersion, string buildNumber, bool underDevelopment, string chatEngineApplicationId)
		{
			LoginServerUrl = loginServerUrl;
			StoreUrl = storeUrl;
			ReviewUrl = reviewUrl;
			OfficialUrl = officialUrl;
			TermsOfServiceUrl = termsOfServiceUrl;
			TradeUrl = tradeUrl;
			SettlementUrl = settlementUrl;
			PrivacyPolicyUrl = privacyPolicyUrl;
			TwitterUrl = twitterUrl;
			Gu3NativeBaseUrl = gu3NativeBaseUrl;
			Gu3AppName = gu3AppName;
			TorvatraChargeUrl = torvatraChargeUrl;
			SupportEmail = supportEmail;
			ResourceTarget = resourceTarget;
			AssetVersion = assetVersion;
			ClientVersion = clientVersion;
			BuildNumber = buildNumber;
			UnderDevelopment = underDevelopment;
			ChatEngineApplicationId = chatEngineApplicationId;
		}
		/// <summary>
		/// Copies every value from x one by one; strings are immutable, so sharing them with x is
		/// enough. A null x throws NullReferenceException before anything is assigned.
		/// </summary>
		public GameConfig(GameConfig x) : this(x.LoginServerUrl, x.StoreUrl, x.ReviewUrl, x.OfficialUrl, x.TermsOfServiceUrl, x.TradeUrl, x.SettlementUrl, x.PrivacyPolicyUrl, x.TwitterUrl, x.Gu3NativeBaseUrl, x.Gu3AppName, x.TorvatraChargeUrl, x.SupportEmail, x.ResourceTarget, x.AssetVersion, x.ClientVersion, x.BuildNumber, x.UnderDevelopment, x.ChatEngineApplicationId) { }


		/// <summary>
		/// Returns the value for the index as an object, so index 17 yields a boxed bool; indexes
		/// outside 0 to 18 give null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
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
				default: return null;
			}
		}
		/// <summary>
		/// Indexes outside 0 to 18 are ignored without error, while a value of the wrong type makes
		/// the cast throw InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: LoginServerUrl = (string)value;
				break;
				case 1: StoreUrl = (string)value;
				break;
				case 2: ReviewUrl = (string)value;
				break;
				case 3: OfficialUrl = (string)value;
				break;
				case 4: TermsOfServiceUrl = (string)value;
				break;
				case 5: TradeUrl = (string)value;
				break;
				case 6: SettlementUrl = (string)value;
				break;
				case 7: PrivacyPolicyUrl = (string)value;
				break;
				case 8: TwitterUrl = (string)value;
				break;
				case 9: Gu3NativeBaseUrl = (string)value;
				break;
				case 10: Gu3AppName = (string)value;
				break;
				case 11: TorvatraChargeUrl = (string)value;
				break;
				case 12: SupportEmail = (string)value;
				break;
				case 13: ResourceTarget = (string)value;
				break;
				case 14: AssetVersion = (string)value;
				break;
				case 15: ClientVersion = (string)value;
				break;
				case 16: BuildNumber = (string)value;
				break;
				// Unboxing requires a bool, so passing null here throws, unlike the string cases,
				// where null is stored as it is.
				case 17: UnderDevelopment = (bool)value;
				break;
				case 18: ChatEngineApplicationId = (string)value;
				break;
			}
		}
	}
}
