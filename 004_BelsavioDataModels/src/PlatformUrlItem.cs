/*
 * Pairs a client platform type with a URL string and registers them as fields 0 and 1. Record code
 * can then construct it through New and read or write each field by index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class PlatformUrlItem : IRecordAccessor
	{
		public ClientPlatformType ClientPlatform { get; set; }

		public string Url { get; set; }

	
		public PlatformUrlItem() {}


		public PlatformUrlItem(ClientPlatformType clientPlatform, string url)
		{
			ClientPlatform = clientPlatform;
			// The URL is stored as given, with no null or format check.
			Url = url;
		}


		public PlatformUrlItem(PlatformUrlItem x)
			: this(
				x.ClientPlatform,
				x.Url) {}


		static PlatformUrlItem()
		{
			TypeRepository.Register(typeof(PlatformUrlItem), new ComplexTypeInfo(typeof(PlatformUrlItem), new[]{new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 0), new RecordFieldInfo(typeof(string), "url", 1)}, -1323251971, New, null));
		}


		private static PlatformUrlItem New()
		{
			return new PlatformUrlItem();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return ClientPlatform;
				case (int)1:
					return Url;
			}
			// Indexes other than 0 and 1 return null.
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					ClientPlatform = (ClientPlatformType)value;
					break;
				case (int)1:
					Url = (string)value;
					break;
			}
		}
	}
}
