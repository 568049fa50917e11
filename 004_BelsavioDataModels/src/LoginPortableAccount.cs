/*
 * Defines the request and response records for logging in with a PortableAccount. The request is
 * laid out like the social-account request in Login.cs, with the optional Torvatra viewer id and
 * one-time token added after the account. Each class registers its field types, snake_case names
 * and indexes with TypeRepository in a static constructor that runs once on first use. Each
 * exposes the same indexes through IRecordAccessor.Get and Set. Constructors clone the nested
 * PortableAccount and MasterVersion with DeepClone, while Set stores whatever object it receives.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Most field names match LoginRequest, but the order differs. For example, device_name is 3
	/// here and 0 there, and torvatra_viewer_id is 1 here and 4 there.
	/// </summary>
	public class LoginPortableAccountRequest : IRecordAccessor
	{
		public PortableAccount Account { get; set; }
		public int? TorvatraViewerId { get; set; }
		public string TorvatraOnetimeToken { get; set; }
		public string DeviceName { get; set; }
		public ClientPlatformType ClientPlatform { get; set; }
		public string OsVersion { get; set; }
		public string DeviceToken { get; set; }
		public string TrackingId { get; set; }
		public string LanguageCode { get; set; }
		public MasterVersion MasterVersion { get; set; }

		public LoginPortableAccountRequest()
		{
		}

		/// <summary>
		/// A null account or masterVersion leaves its property null. Otherwise the property holds
		/// the DeepClone result.
		/// </summary>
		public LoginPortableAccountRequest(PortableAccount account, int? torvatraViewerId, string torvatraOnetimeToken, string deviceName, ClientPlatformType clientPlatform, string osVersion, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion)
		{
			if (account != null) this.Account = account.DeepClone();
			this.TorvatraViewerId = torvatraViewerId;
			this.TorvatraOnetimeToken = torvatraOnetimeToken;
			this.DeviceName = deviceName;
			this.ClientPlatform = clientPlatform;
			this.OsVersion = osVersion;
			this.DeviceToken = deviceToken;
			this.TrackingId = trackingId;
			this.LanguageCode = languageCode;
			if (masterVersion != null) this.MasterVersion = masterVersion.DeepClone();
		}

		/// <summary>
		/// Throws NullReferenceException when x is null, since its properties are read before any
		/// check.
		/// </summary>
		public LoginPortableAccountRequest(LoginPortableAccountRequest x) : this(x.Account, x.TorvatraViewerId, x.TorvatraOnetimeToken, x.DeviceName, x.ClientPlatform, x.OsVersion, x.DeviceToken, x.TrackingId, x.LanguageCode, x.MasterVersion) { }

		static LoginPortableAccountRequest()
		{
			// Indexes 0 to 9 must stay in step with the case labels of Get and Set below.
			TypeRepository.Register(typeof(LoginPortableAccountRequest), new ComplexTypeInfo(typeof(LoginPortableAccountRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(PortableAccount), "account", 0),
				new RecordFieldInfo(typeof(int?), "torvatra_viewer_id", 1),
				new RecordFieldInfo(typeof(string), "torvatra_onetime_token", 2),
				new RecordFieldInfo(typeof(string), "device_name", 3),
				new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 4),
				new RecordFieldInfo(typeof(string), "os_version", 5),
				new RecordFieldInfo(typeof(string), "device_token", 6),
				new RecordFieldInfo(typeof(string), "tracking_id", 7),
				new RecordFieldInfo(typeof(string), "language_code", 8),
				new RecordFieldInfo(typeof(MasterVersion), "master_version", 9),
			}, 2008248989, () => new LoginPortableAccountRequest(), null));
		}

		private static LoginPortableAccountRequest New()
		{
			return new LoginPortableAccountRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Account;
				// An int? without a value boxes to null, which the caller cannot tell apart from
				// an out-of-range index.
				case 1: return this.TorvatraViewerId;
				case 2: return this.TorvatraOnetimeToken;
				case 3: return this.DeviceName;
				case 4: return this.ClientPlatform;
				case 5: return this.OsVersion;
				case 6: return this.DeviceToken;
				case 7: return this.TrackingId;
				case 8: return this.LanguageCode;
				case 9: return this.MasterVersion;
				// Unknown indexes, negative or above 9, return null.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// The account is stored as given, without the DeepClone the constructor applies.
				case 0: this.Account = (PortableAccount)value; break;
				case 1: this.TorvatraViewerId = (int?)value; break;
				case 2: this.TorvatraOnetimeToken = (string)value; break;
				case 3: this.DeviceName = (string)value; break;
				case 4: this.ClientPlatform = (ClientPlatformType)value; break;
				case 5: this.OsVersion = (string)value; break;
				case 6: this.DeviceToken = (string)value; break;
				case 7: this.TrackingId = (string)value; break;
				case 8: this.LanguageCode = (string)value; break;
				case 9: this.MasterVersion = (MasterVersion)value; break;
			}
		}
	}

	/// <summary>
	/// Has the same three fields and indexes as LoginSocialAccountResponse, but is registered under
	/// its own type and number.
	/// </summary>
	public class LoginPortableAccountResponse : IRecordAccessor
	{
		public string BaseUrl { get; set; }
		public string LoginToken { get; set; }
		public long ForceLogoutId { get; set; }

		public LoginPortableAccountResponse()
		{
		}

		public LoginPortableAccountResponse(string baseUrl, string loginToken, long forceLogoutId)
		{
			this.BaseUrl = baseUrl;
			this.LoginToken = loginToken;
			this.ForceLogoutId = forceLogoutId;
		}

		public LoginPortableAccountResponse(LoginPortableAccountResponse x) : this(x.BaseUrl, x.LoginToken, x.ForceLogoutId) { }

		static LoginPortableAccountResponse()
		{
			TypeRepository.Register(typeof(LoginPortableAccountResponse), new ComplexTypeInfo(typeof(LoginPortableAccountResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "base_url", 0),
				new RecordFieldInfo(typeof(string), "login_token", 1),
				new RecordFieldInfo(typeof(long), "force_logout_id", 2),
			}, -170702119, () => new LoginPortableAccountResponse(), null));
		}

		private static LoginPortableAccountResponse New()
		{
			return new LoginPortableAccountResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.BaseUrl;
				case 1: return this.LoginToken;
				case 2: return this.ForceLogoutId;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.BaseUrl = (string)value; break;
				case 1: this.LoginToken = (string)value; break;
				// Unboxing requires an exact long. A boxed int or null throws here.
				case 2: this.ForceLogoutId = (long)value; break;
			}
		}
	}
}
