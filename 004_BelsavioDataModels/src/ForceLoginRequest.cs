/*
 * Login request record of seven fields, registered with TypeRepository under snake_case names at
 * indexes 0 to 6, with New as its factory. Get and Set map those same indexes onto the properties,
 * so the registration and both switches must change together.
 */
using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class ForceLoginRequest : IRecordAccessor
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

		/// <summary>
		/// Only MasterVersion is deep-cloned, and only when non-null; strings are assigned
		/// directly, which is enough because strings are immutable, and the int and bool fields are
		/// copied by value.
		/// </summary>
		public ForceLoginRequest(int userId, string deviceName, ClientPlatformType clientPlatform, string deviceToken, string languageCode, bool isNotStealth, MasterVersion masterVersion)
		{
			UserId = userId;
			DeviceName = deviceName;
			ClientPlatform = clientPlatform;
			DeviceToken = deviceToken;
			LanguageCode = languageCode;
			IsNotStealth = isNotStealth;
			if (masterVersion != null) MasterVersion = masterVersion.DeepClone();
		}

		/// <summary>
		/// Throws NullReferenceException when x is null, since it reads x's properties before any
		/// check.
		/// </summary>
		public ForceLoginRequest(ForceLoginRequest x) : this(x.UserId, x.DeviceName, x.ClientPlatform, x.DeviceToken, x.LanguageCode, x.IsNotStealth, x.MasterVersion) { }


		static ForceLoginRequest()
		{
			TypeRepository.Register(typeof(ForceLoginRequest), new ComplexTypeInfo(typeof(ForceLoginRequest),
				new[] {
					new RecordFieldInfo(typeof(int), "user_id", 0),
					new RecordFieldInfo(typeof(string), "device_name", 1),
					new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 2),
					new RecordFieldInfo(typeof(string), "device_token", 3),
					new RecordFieldInfo(typeof(string), "language_code", 4),
					new RecordFieldInfo(typeof(bool), "is_not_stealth", 5),
					new RecordFieldInfo(typeof(MasterVersion), "master_version", 6)
				},
				-1878764017, New, null));
		}

		private static ForceLoginRequest New()
		{
			return new ForceLoginRequest();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return UserId;
				case 1: return DeviceName;
				case 2: return ClientPlatform;
				case 3: return DeviceToken;
				case 4: return LanguageCode;
				case 5: return IsNotStealth;
				case 6: return MasterVersion;
			}
			return null;
		}

		/// <summary>
		/// The int and bool casts unbox, so passing null for index 0 or 5 throws
		/// NullReferenceException; the string slots at 1, 3 and 4 accept null, and unknown indexes
		/// are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: UserId = (int)value; break;
				case 1: DeviceName = (string)value; break;
				case 2: ClientPlatform = (ClientPlatformType)value; break;
				case 3: DeviceToken = (string)value; break;
				case 4: LanguageCode = (string)value; break;
				case 5: IsNotStealth = (bool)value; break;
				case 6: MasterVersion = (MasterVersion)value; break;
			}
		}
	}
}
