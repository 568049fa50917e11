/*
 * Serves as the base for a store purchase record shared by the iOS and Android variants, holding
 * SKU ids, the order id, user, locale, currency and price. The static constructor registers the
 * eight fields with a merged base type info that lists both subtypes, and New picks the concrete
 * subtype for a PurchaseType. Serializers read and write the fields by index through Get and Set.
 * The fields flagged true in the registration (indexes 0, 1, 4 and 7) can also be read and written
 * as Number through GetNumber and SetNumber.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public abstract class Purchase : IRecordAccessor, IRecordNumberAccessor
	{
		public bool ExistReceipt
		{
			get
			{
				//レシートの存在確認
				if (Discriminator == PurchaseType.Android)
				{
					var android = (PurchaseAndroid)this;
					return !string.IsNullOrEmpty(android.Data);
				}
				else
				{
					var ios = (PurchaseIos)this;
					return !string.IsNullOrEmpty( ios.Receipt );
				}
			}
		}

		public virtual PurchaseType Discriminator
		{
			// Subtypes override this; the base returns the enum value 0.
			get { return (PurchaseType)0; }
		}

		public int GameSkuId { get; set; }
		public int SkuGroupId { get; set; }
		public string PlatformSkuId { get; set; }
		public string OrderId { get; set; }
		public int UserId { get; set; }
		public string LanguageLocale { get; set; }
		public string Currency { get; set; }
		public double? Price { get; set; }

		public Purchase()
		{
		}

		public Purchase(int gameSkuId, int skuGroupId, string platformSkuId, string orderId, int userId, string languageLocale, string currency, double? price)
		{
			GameSkuId = gameSkuId;
			SkuGroupId = skuGroupId;
			PlatformSkuId = platformSkuId;
			OrderId = orderId;
			UserId = userId;
			LanguageLocale = languageLocale;
			Currency = currency;
			Price = price;
		}

		public static Purchase New(PurchaseType disc)
		{
			switch (disc)
			{
				// The default label shares the Ios case, so an unrecognised PurchaseType produces
				// a PurchaseIos.
				default:
				case PurchaseType.Ios: return new PurchaseIos();
				case PurchaseType.Android: return new PurchaseAndroid();
			}
		}

		static Purchase()
		{
			var subTypes = new Type[] { typeof(PurchaseIos), typeof(PurchaseAndroid) };
			TypeRepository.Register(typeof(Purchase), new MergedBaseTypeInfo(
				typeof(Purchase),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(int), "game_sku_id", 0, true),
					new RecordFieldInfo(typeof(int), "sku_group_id", 1, true),
					new RecordFieldInfo(typeof(string), "platform_sku_id", 2, false),
					new RecordFieldInfo(typeof(string), "order_id", 3, false),
					new RecordFieldInfo(typeof(int), "user_id", 4, true),
					new RecordFieldInfo(typeof(string), "language_locale", 5, false),
					new RecordFieldInfo(typeof(string), "currency", 6, false),
					new RecordFieldInfo(typeof(double?), "price", 7, true),
				},
				981668668,
				subTypes,
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return GameSkuId;
				case 1: return SkuGroupId;
				case 2: return PlatformSkuId;
				case 3: return OrderId;
				case 4: return UserId;
				case 5: return LanguageLocale;
				case 6: return Currency;
				case 7: return Price;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			// Only the indexes flagged true in the registration are numeric, and every other index
			// returns the default Number.
			switch (index)
			{
				case 0: return (Number)GameSkuId;
				case 1: return (Number)SkuGroupId;
				case 4: return (Number)UserId;
				case 7: return (Number)Price;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			// Unboxing with (int) throws if value is null or is not a boxed int. Unknown indexes
			// are ignored.
			switch (index)
			{
				case 0: GameSkuId = (int)value; break;
				case 1: SkuGroupId = (int)value; break;
				case 2: PlatformSkuId = (string)value; break;
				case 3: OrderId = (string)value; break;
				case 4: UserId = (int)value; break;
				case 5: LanguageLocale = (string)value; break;
				case 6: Currency = (string)value; break;
				case 7: Price = (double?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			// Mirrors GetNumber: indexes 2, 3, 5 and 6 hold strings and cannot be set through this
			// method.
			switch (index)
			{
				case 0: GameSkuId = (int)value; break;
				case 1: SkuGroupId = (int)value; break;
				case 4: UserId = (int)value; break;
				case 7: Price = (double?)value; break;
			}
		}
	}
} // namespace Belsavio.DataModels
