/*
 * Defines three login records: a token-based request, a social-account request and the response to
 * the latter. Each exposes its fields both as properties and by numeric index through
 * IRecordAccessor. A static constructor registers each type with TypeRepository once. The
 * registration lists every field's type, snake_case name and index, plus a factory that builds an
 * empty instance. The registered indexes are the same numbers that Get and Set switch on. For
 * every field, the RecordFieldInfo index, the Get case and the Set case must stay identical, or
 * values land in the wrong property.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Carries device details, a LoginToken and the optional Torvatra viewer id and one-time token.
	/// TorvatraViewerId is int?, so an absent id (null) stays distinct from 0.
	/// </summary>
	public class LoginRequest : IRecordAccessor
	{
		public string DeviceName { get; set; }
		public ClientPlatformType ClientPlatform { get; set; }
		public string OsVersion { get; set; }
		public string LoginToken { get; set; }
		public int? TorvatraViewerId { get; set; }
		public string TorvatraOnetimeToken { get; set; }
		public string DeviceToken { get; set; }
		public string TrackingId { get; set; }
		public string LanguageCode { get; set; }
		public MasterVersion MasterVersion { get; set; }

		public LoginRequest()
		{
		}

		/// <summary>
		/// Only MasterVersion goes through DeepClone, and only when it is non-null. The strings and
		/// the int? are assigned directly, which is harmless because both are immutable.
		/// </summary>
		public LoginRequest(string deviceName, ClientPlatformType clientPlatform, string osVersion, string loginToken, int? torvatraViewerId, string torvatraOnetimeToken, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion)
		{
			this.DeviceName = deviceName;
			this.ClientPlatform = clientPlatform;
			this.OsVersion = osVersion;
			this.LoginToken = loginToken;
			this.TorvatraViewerId = torvatraViewerId;
			this.TorvatraOnetimeToken = torvatraOnetimeToken;
			this.DeviceToken = deviceToken;
			this.TrackingId = trackingId;
			this.LanguageCode = languageCode;
			if (masterVersion != null) this.MasterVersion = masterVersion.DeepClone();
		}

		/// <summary>
		/// Throws NullReferenceException on a null x. MasterVersion is cloned again by the chained
		/// constructor.
		/// </summary>
		public LoginRequest(LoginRequest x) : this(x.DeviceName, x.ClientPlatform, x.OsVersion, x.LoginToken, x.TorvatraViewerId, x.TorvatraOnetimeToken, x.DeviceToken, x.TrackingId, x.LanguageCode, x.MasterVersion) { }

		/// <summary>
		/// C# runs a static constructor at most once, on the first use of the type. The
		/// registration therefore happens before any instance of this class exists.
		/// </summary>
		static LoginRequest()
		{
			// Indexes 0 to 9 here mirror the case labels in Get and Set below. The integer after
			// the array and the trailing null are passed through as given.
			TypeRepository.Register(typeof(LoginRequest), new ComplexTypeInfo(typeof(LoginRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "device_name", 0),
				new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 1),
				new RecordFieldInfo(typeof(string), "os_version", 2),
				new RecordFieldInfo(typeof(string), "login_token", 3),
				new RecordFieldInfo(typeof(int?), "torvatra_viewer_id", 4),
				new RecordFieldInfo(typeof(string), "torvatra_onetime_token", 5),
				new RecordFieldInfo(typeof(string), "device_token", 6),
				new RecordFieldInfo(typeof(string), "tracking_id", 7),
				new RecordFieldInfo(typeof(string), "language_code", 8),
				new RecordFieldInfo(typeof(MasterVersion), "master_version", 9),
			}, -2050715446, () => new LoginRequest(), null));
		}

		/// <summary>
		/// Builds the same empty instance as the factory lambda given at registration.
		/// </summary>
		private static LoginRequest New()
		{
			return new LoginRequest();
		}

		/// <summary>
		/// Value-typed fields come back boxed. A TorvatraViewerId without a value boxes to null, so
		/// Get(4) on an unset id returns the same null as an out-of-range index such as 10.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.DeviceName;
				case 1: return this.ClientPlatform;
				case 2: return this.OsVersion;
				case 3: return this.LoginToken;
				case 4: return this.TorvatraViewerId;
				case 5: return this.TorvatraOnetimeToken;
				case 6: return this.DeviceToken;
				case 7: return this.TrackingId;
				case 8: return this.LanguageCode;
				case 9: return this.MasterVersion;
				// Any index outside 0 to 9, including a negative one, yields null rather than
				// throwing.
				default: return null;
			}
		}

		/// <summary>
		/// Indexes outside 0 to 9 are ignored without error. Each cast throws InvalidCastException
		/// when the value's runtime type does not match the property.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.DeviceName = (string)value; break;
				case 1: this.ClientPlatform = (ClientPlatformType)value; break;
				case 2: this.OsVersion = (string)value; break;
				case 3: this.LoginToken = (string)value; break;
				// A null value clears TorvatraViewerId, since the cast target is int?.
				case 4: this.TorvatraViewerId = (int?)value; break;
				case 5: this.TorvatraOnetimeToken = (string)value; break;
				case 6: this.DeviceToken = (string)value; break;
				case 7: this.TrackingId = (string)value; break;
				case 8: this.LanguageCode = (string)value; break;
				// A MasterVersion passed here is stored as given. The constructor, by contrast,
				// stores a DeepClone result.
				case 9: this.MasterVersion = (MasterVersion)value; break;
			}
		}
	}

	/// <summary>
	/// Carries the same device fields as LoginRequest, but holds a SocialAccount in place of
	/// LoginToken and has no Torvatra fields.
	/// </summary>
	public class LoginSocialAccountRequest : IRecordAccessor
	{
		public SocialAccount Account { get; set; }
		public string DeviceName { get; set; }
		public ClientPlatformType ClientPlatform { get; set; }
		public string OsVersion { get; set; }
		public string DeviceToken { get; set; }
		public string TrackingId { get; set; }
		public string LanguageCode { get; set; }
		public MasterVersion MasterVersion { get; set; }

		public LoginSocialAccountRequest()
		{
		}

		/// <summary>
		/// A non-null Account and a non-null MasterVersion both go through DeepClone. A null
		/// argument leaves its property null. The remaining arguments are stored directly.
		/// </summary>
		public LoginSocialAccountRequest(SocialAccount account, string deviceName, ClientPlatformType clientPlatform, string osVersion, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion)
		{
			if (account != null) this.Account = account.DeepClone();
			this.DeviceName = deviceName;
			this.ClientPlatform = clientPlatform;
			this.OsVersion = osVersion;
			this.DeviceToken = deviceToken;
			this.TrackingId = trackingId;
			this.LanguageCode = languageCode;
			if (masterVersion != null) this.MasterVersion = masterVersion.DeepClone();
		}

		/// <summary>
		/// Throws NullReferenceException on a null x. The chained constructor clones Account and
		/// MasterVersion again.
		/// </summary>
		public LoginSocialAccountRequest(LoginSocialAccountRequest x) : this(x.Account, x.DeviceName, x.ClientPlatform, x.OsVersion, x.DeviceToken, x.TrackingId, x.LanguageCode, x.MasterVersion) { }

		static LoginSocialAccountRequest()
		{
			// Account takes index 0, which shifts every shared field by one compared with
			// LoginRequest. For example, language_code is 6 here and 8 there.
			TypeRepository.Register(typeof(LoginSocialAccountRequest), new ComplexTypeInfo(typeof(LoginSocialAccountRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SocialAccount), "account", 0),
				new RecordFieldInfo(typeof(string), "device_name", 1),
				new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 2),
				new RecordFieldInfo(typeof(string), "os_version", 3),
				new RecordFieldInfo(typeof(string), "device_token", 4),
				new RecordFieldInfo(typeof(string), "tracking_id", 5),
				new RecordFieldInfo(typeof(string), "language_code", 6),
				new RecordFieldInfo(typeof(MasterVersion), "master_version", 7),
			}, 49013546, () => new LoginSocialAccountRequest(), null));
		}

		private static LoginSocialAccountRequest New()
		{
			return new LoginSocialAccountRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Account;
				case 1: return this.DeviceName;
				case 2: return this.ClientPlatform;
				case 3: return this.OsVersion;
				case 4: return this.DeviceToken;
				case 5: return this.TrackingId;
				case 6: return this.LanguageCode;
				case 7: return this.MasterVersion;
				// Any unknown index returns null.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// The account is stored as given, without the DeepClone the constructor applies.
				case 0: this.Account = (SocialAccount)value; break;
				case 1: this.DeviceName = (string)value; break;
				case 2: this.ClientPlatform = (ClientPlatformType)value; break;
				case 3: this.OsVersion = (string)value; break;
				case 4: this.DeviceToken = (string)value; break;
				case 5: this.TrackingId = (string)value; break;
				case 6: this.LanguageCode = (string)value; break;
				case 7: this.MasterVersion = (MasterVersion)value; break;
			}
		}
	}

	/// <summary>
	/// Returns BaseUrl, LoginToken and ForceLogoutId. None of the three goes through DeepClone in
	/// the constructor.
	/// </summary>
	public class LoginSocialAccountResponse : IRecordAccessor
	{
		public string BaseUrl { get; set; }
		public string LoginToken { get; set; }
		/// <summary>
		/// ForceLogoutId is a non-nullable long, so a newly constructed response holds 0 until it
		/// is set.
		/// </summary>
		public long ForceLogoutId { get; set; }

		public LoginSocialAccountResponse()
		{
		}

		public LoginSocialAccountResponse(string baseUrl, string loginToken, long forceLogoutId)
		{
			this.BaseUrl = baseUrl;
			this.LoginToken = loginToken;
			this.ForceLogoutId = forceLogoutId;
		}

		public LoginSocialAccountResponse(LoginSocialAccountResponse x) : this(x.BaseUrl, x.LoginToken, x.ForceLogoutId) { }

		static LoginSocialAccountResponse()
		{
			TypeRepository.Register(typeof(LoginSocialAccountResponse), new ComplexTypeInfo(typeof(LoginSocialAccountResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "base_url", 0),
				new RecordFieldInfo(typeof(string), "login_token", 1),
				new RecordFieldInfo(typeof(long), "force_logout_id", 2),
			}, -1674380604, () => new LoginSocialAccountResponse(), null));
		}

		private static LoginSocialAccountResponse New()
		{
			return new LoginSocialAccountResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.BaseUrl;
				case 1: return this.LoginToken;
				// The long comes back boxed, so a caller must unbox it as long. Casting it with
				// (int) throws InvalidCastException.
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
				// Set(2, null) throws NullReferenceException. Set(2, 5) with a boxed int throws
				// InvalidCastException, because unboxing needs an exact long such as 5L.
				case 2: this.ForceLogoutId = (long)value; break;
			}
		}
	}
}
