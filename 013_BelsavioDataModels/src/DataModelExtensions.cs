/*
 * Defines two serializable records, a forced-login request and the frontend connection details,
 * whose properties can be read and written by field index. Each static constructor registers a
 * field list with TypeRepository; each entry gives a type, a wire name, an index and a flag. The
 * accessors switch on those same indexes. The fields flagged true (int, enum, bool, int?) are the
 * only ones that GetNumber and SetNumber also handle. An unknown index returns null or
 * default(Number) from the getters, and the setters ignore it.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Seven-field record; indexes 0–6 in the registration below map one-to-one to the switch cases
	/// in every accessor.
	/// </summary>
	public class ForceLoginRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public int UserId { get; set; }
		public string DeviceName { get; set; }
		public ClientPlatformType ClientPlatform { get; set; }
		public string DeviceToken { get; set; }
		public string LanguageCode { get; set; }
		public bool IsNotStealth { get; set; }
		public MasterVersion MasterVersion { get; set; }

		public ForceLoginRequest()
		{
		}

		public ForceLoginRequest(int userId, string deviceName, ClientPlatformType clientPlatform, string deviceToken, string languageCode, bool isNotStealth, MasterVersion masterVersion)
		{
			UserId = userId;
			DeviceName = deviceName;
			ClientPlatform = clientPlatform;
			DeviceToken = deviceToken;
			LanguageCode = languageCode;
			IsNotStealth = isNotStealth;
			MasterVersion = masterVersion;
		}

		static ForceLoginRequest()
		{
			// The names and indexes registered here must stay in step with the accessor switches,
			// or a field would be routed to the wrong property. The lambda supplies a fresh empty
			// instance.
			TypeRepository.Register(typeof(ForceLoginRequest), new ComplexTypeInfo(typeof(ForceLoginRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "user_id", 0, true),
				new RecordFieldInfo(typeof(string), "device_name", 1, false),
				new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 2, true),
				new RecordFieldInfo(typeof(string), "device_token", 3, false),
				new RecordFieldInfo(typeof(string), "language_code", 4, false),
				new RecordFieldInfo(typeof(bool), "is_not_stealth", 5, true),
				new RecordFieldInfo(typeof(MasterVersion), "master_version", 6, false),
			}, -758302821, () => new ForceLoginRequest(), null));
		}

		/// <summary>
		/// Value-typed fields come back boxed; any index outside 0–6 yields null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return UserId;
			case 1: return DeviceName;
			case 2: return ClientPlatform;
			case 3: return DeviceToken;
			case 4: return LanguageCode;
			case 5: return IsNotStealth;
			case 6: return MasterVersion;
			default: return null;
			}
		}

		/// <summary>
		/// Only indexes 0, 2 and 5 have a Number path, the enum passing through int first; for
		/// example index 3 gives default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (Number)UserId;
			case 2: return (Number)(int)ClientPlatform;
			case 5: return (Number)IsNotStealth;
			}
			return default(Number);
		}

		/// <summary>
		/// Direct casts mean a wrong-typed value throws InvalidCastException, and null for index 0,
		/// 2 or 5 throws on unboxing.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: UserId = (int)value; break;
			case 1: DeviceName = (string)value; break;
			case 2: ClientPlatform = (ClientPlatformType)value; break;
			case 3: DeviceToken = (string)value; break;
			case 4: LanguageCode = (string)value; break;
			case 5: IsNotStealth = (bool)value; break;
			case 6: MasterVersion = (MasterVersion)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 0: UserId = (int)value; break;
			case 2: ClientPlatform = (ClientPlatformType)(int)value; break;
			case 5: IsNotStealth = (bool)value; break;
			}
		}
	}

	/// <summary>
	/// Both socket fields are nullable, so an absent value stays distinct from zero or a default
	/// struct.
	/// </summary>
	public class FrontendInfo : IRecordAccessor, IRecordNumberAccessor
	{
		public string AuthToken { get; set; }
		public int? SocketServerConnectionType { get; set; }
		public AddressPort? SocketServerAddressPort { get; set; }
		public string HttpServerUrl { get; set; }

		public FrontendInfo()
		{
		}

		public FrontendInfo(string authToken, int? socketServerConnectionType, AddressPort? socketServerAddressPort, string httpServerUrl)
		{
			AuthToken = authToken;
			SocketServerConnectionType = socketServerConnectionType;
			SocketServerAddressPort = socketServerAddressPort;
			HttpServerUrl = httpServerUrl;
		}

		static FrontendInfo()
		{
			TypeRepository.Register(typeof(FrontendInfo), new ComplexTypeInfo(typeof(FrontendInfo), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "auth_token", 0, false),
				new RecordFieldInfo(typeof(int?), "socket_server_connection_type", 1, true),
				new RecordFieldInfo(typeof(AddressPort?), "socket_server_address_port", 2, false),
				new RecordFieldInfo(typeof(string), "http_server_url", 3, false),
			}, -1208833856, () => new FrontendInfo(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return AuthToken;
			// A null int? boxes to null, so here an unset connection type looks the same as an
			// unknown index.
			case 1: return SocketServerConnectionType;
			case 2: return SocketServerAddressPort;
			case 3: return HttpServerUrl;
			default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if(index == 1)
				return (Number)SocketServerConnectionType;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: AuthToken = (string)value; break;
			// Null is accepted here, unlike the non-nullable fields of ForceLoginRequest.
			case 1: SocketServerConnectionType = (int?)value; break;
			case 2: SocketServerAddressPort = (AddressPort?)value; break;
			case 3: HttpServerUrl = (string)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if(index != 1)
				return;
			SocketServerConnectionType = (int?)value;
		}
	}
}
