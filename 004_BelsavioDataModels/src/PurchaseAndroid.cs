/*
 * Defines the Android variant of a purchase record: the shared Purchase fields plus Signature and
 * Data. The static constructor registers a field table with TypeRepository. IRecordAccessor reads
 * and writes fields by the same indices 0 to 9 that this table assigns, so the table and both
 * switches must change together. Discriminator reports PurchaseType.Android, which tells this
 * variant apart from other Purchase subclasses.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class PurchaseAndroid: Purchase, GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Overrides the base value so code holding a Purchase can identify this variant without a
        /// type test.
        /// </summary>
        public override PurchaseType Discriminator { get { return PurchaseType.Android; } }

        public string Signature { get; set; }
        public string Data { get; set; }

        public PurchaseAndroid()
        {
        }
        /// <summary>
        /// Sets the inherited Purchase properties first and then the two Android-only ones; no
        /// value is checked.
        /// </summary>
        public PurchaseAndroid(int gameSkuId, int skuGroupId, string platformSkuId, string orderId, int userId, string languageLocale, string currency, double? price, string signature, string data)
        {
            this.GameSkuId = gameSkuId;
            this.SkuGroupId = skuGroupId;
            this.PlatformSkuId = platformSkuId;
            this.OrderId = orderId;
            this.UserId = userId;
            this.LanguageLocale = languageLocale;
            this.Currency = currency;
            this.Price = price;
            this.Signature = signature;
            this.Data = data;
        }
        /// <summary>
        /// Copies field by field through the full constructor. The strings are shared, which causes
        /// no aliasing problems because strings are immutable.
        /// </summary>
        public PurchaseAndroid(PurchaseAndroid x): this(x.GameSkuId, x.SkuGroupId, x.PlatformSkuId, x.OrderId, x.UserId, x.LanguageLocale, x.Currency, x.Price, x.Signature, x.Data)
        {
        }
        static PurchaseAndroid()
        {
            // Runs once, before the first instance is created or a static member is used, so the
            // type is registered only after it is first touched. Each entry pairs a CLR type and a
            // snake_case name with the index that Get and Set switch on.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(PurchaseAndroid), 
              new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(PurchaseAndroid), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "game_sku_id", 0), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "sku_group_id", 1), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "platform_sku_id", 2), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "order_id", 3), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "user_id", 4), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_locale", 5), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "currency", 6), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(double?), "price", 7), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "signature", 8), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "data", 9)}, 
                  1008046022, 
                  New, 
                  2, 
                  null));
        }
        /// <summary>
        /// Parameterless factory handed to the registration so the type info can create instances.
        /// </summary>
        private static PurchaseAndroid New() => new PurchaseAndroid();
#region Accessor
        /// <summary>
        /// Returns the property for a registered index, with value types boxed; any other index
        /// yields null.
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
                    return Signature;
                case 9:
                    return Data;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Casts must match the registered field types. A wrong type throws InvalidCastException,
        /// and null for an int field throws NullReferenceException on unboxing. Unknown indices are
        /// ignored.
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
                    Signature = (string)value;
                    break;
                case 9:
                    Data = (string)value;
                    break;
            }
        }
#endregion // Accessor
    }
}
