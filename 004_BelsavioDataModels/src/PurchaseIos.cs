/*
 * Defines the iOS variant of a purchase record, adding DeprecatedReceipt and Receipt to the shared
 * Purchase fields. The static constructor registers a field table with TypeRepository whose
 * indices 0 to 9 are the same ones the IRecordAccessor switches use. Reordering or adding a field
 * therefore means changing all three together. Discriminator reports PurchaseType.Ios so a
 * Purchase can be recognised as this variant.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class PurchaseIos: Purchase, GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Fixed for this subclass; it does not depend on any field value.
        /// </summary>
        public override PurchaseType Discriminator { get { return PurchaseType.Ios; } }

        public bool DeprecatedReceipt { get; set; }
        public string Receipt { get; set; }

        public PurchaseIos()
        {
        }
        /// <summary>
        /// Assigns the inherited fields and then DeprecatedReceipt and Receipt, in parameter order,
        /// without validation.
        /// </summary>
        public PurchaseIos(int gameSkuId, int skuGroupId, string platformSkuId, string orderId, int userId, string languageLocale, string currency, double? price, bool deprecatedReceipt, string receipt)
        {
            this.GameSkuId = gameSkuId;
            this.SkuGroupId = skuGroupId;
            this.PlatformSkuId = platformSkuId;
            this.OrderId = orderId;
            this.UserId = userId;
            this.LanguageLocale = languageLocale;
            this.Currency = currency;
            this.Price = price;
            this.DeprecatedReceipt = deprecatedReceipt;
            this.Receipt = receipt;
        }
        /// <summary>
        /// Copies every value through the full constructor: the bool and the numbers by value, the
        /// strings as shared references.
        /// </summary>
        public PurchaseIos(PurchaseIos x): this(x.GameSkuId, x.SkuGroupId, x.PlatformSkuId, x.OrderId, x.UserId, x.LanguageLocale, x.Currency, x.Price, x.DeprecatedReceipt, x.Receipt)
        {
        }
        static PurchaseIos()
        {
            // Executes once on first use of the type, so the registration is not present until
            // then. Entries 8 and 9 differ from the Android record: here they are a bool and a
            // string instead of two strings.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(PurchaseIos), 
              new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(PurchaseIos), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "game_sku_id", 0), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "sku_group_id", 1), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "platform_sku_id", 2), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "order_id", 3), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "user_id", 4), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_locale", 5), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "currency", 6), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(double?), "price", 7), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "deprecated_receipt", 8), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "receipt", 9)}, 
                  -1162558322, 
                  New, 
                  1, 
                  null));
        }
        /// <summary>
        /// Creates an empty instance for the registered type info to use.
        /// </summary>
        private static PurchaseIos New() => new PurchaseIos();
#region Accessor
        /// <summary>
        /// Maps a registered index to its property. DeprecatedReceipt and the ints come back boxed,
        /// and an unknown index returns null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return GameSkuId;
                case 1:
                    return SkuGroupId;
                case 2:
                    return PlatformSkuId;
                case 3:
                    return OrderId;
                case 4:
                    return UserId;
                case 5:
                    return LanguageLocale;
                case 6:
                    return Currency;
                case 7:
                    return Price;
                case 8:
                    return DeprecatedReceipt;
                case 9:
                    return Receipt;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Each cast must match the registered type. Passing null at index 0, 1, 4 or 8 throws
        /// NullReferenceException on unboxing, while Price accepts null as double?. An unknown
        /// index changes nothing.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    GameSkuId = (int)value;
                    break;
                case 1:
                    SkuGroupId = (int)value;
                    break;
                case 2:
                    PlatformSkuId = (string)value;
                    break;
                case 3:
                    OrderId = (string)value;
                    break;
                case 4:
                    UserId = (int)value;
                    break;
                case 5:
                    LanguageLocale = (string)value;
                    break;
                case 6:
                    Currency = (string)value;
                    break;
                case 7:
                    Price = (double?)value;
                    break;
                case 8:
                    DeprecatedReceipt = (bool)value;
                    break;
                case 9:
                    Receipt = (string)value;
                    break;
            }
        }
#endregion // Accessor
    }
}
