/*
 * Abstract base for a store purchase record holding the fields shared by the platform subtypes:
 * SKU ids, order and user ids, locale, currency and price. The static constructor registers a
 * merged base type that lists PurchaseIos and PurchaseAndroid as subtypes. New maps a PurchaseType
 * to a fresh instance of one of them. Discriminator returns the default PurchaseType here and is
 * virtual so subtypes can report their own. ExistReceipt branches on it to check the receipt
 * string of the matching platform.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public abstract class Purchase : IRecordAccessor
	{
		public bool ExistReceipt
		{
			get
			{
				// Every value other than Android takes the iOS branch, and the cast there requires
				// this instance to be a PurchaseIos.
				if (Discriminator == PurchaseType.Android)
				{
					var android = (PurchaseAndroid)this;
					return !string.IsNullOrEmpty(android.Data);
				}
				else
				{
					var ios = (PurchaseIos)this;
					return !string.IsNullOrEmpty(ios.Receipt);
				}
			}
		}

		public virtual PurchaseType Discriminator
		{
			get
			{
				return default(PurchaseType);
			}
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

		public Purchase(Purchase x)
			: this(x.GameSkuId, x.SkuGroupId, x.PlatformSkuId, x.OrderId, x.UserId, x.LanguageLocale, x.Currency, x.Price)
		{
		}

		public static Purchase New(PurchaseType disc)
		{
			switch (disc)
			{
				case PurchaseType.Android:
					return new PurchaseAndroid();
				// Any discriminator other than Android, including the default value, produces a
				// PurchaseIos, which matches the non-Android branch of ExistReceipt.
				default:
					return new PurchaseIos();
			}
		}

		static Purchase()
		{
			var subTypes = new[] { typeof(PurchaseIos), typeof(PurchaseAndroid) };
			TypeRepository.Register(typeof(Purchase), new MergedBaseTypeInfo(typeof(Purchase), new[]
			{
				new RecordFieldInfo(typeof(int), "game_sku_id", 0),
				new RecordFieldInfo(typeof(int), "sku_group_id", 1),
				new RecordFieldInfo(typeof(string), "platform_sku_id", 2),
				new RecordFieldInfo(typeof(string), "order_id", 3),
				new RecordFieldInfo(typeof(int), "user_id", 4),
				new RecordFieldInfo(typeof(string), "language_locale", 5),
				new RecordFieldInfo(typeof(string), "currency", 6),
				new RecordFieldInfo(typeof(double?), "price", 7),
			}, -334188263, subTypes, null));
		}

		/// <summary>
		/// Indexes 0 to 7 follow the registration order in the static constructor; any other index
		/// reads as null.
		/// </summary>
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

		/// <summary>
		/// The casts unbox the incoming object, so value must already have the field's exact type;
		/// unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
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
	}
}
