/*
 * iOS purchase record that extends Purchase with a receipt string and a DeprecatedReceipt flag and
 * reports PurchaseType.Ios as its discriminator. The static constructor registers the eight
 * inherited fields followed by these two. This lets the serializer create an instance through the
 * parameterless constructor and fill it index by index through Set. The integer, price and flag
 * fields are also exposed as Number through GetNumber and SetNumber.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public class PurchaseIos: Purchase, IRecordAccessor, IRecordNumberAccessor {
        /// <summary>
        /// Constant for this subclass, so code holding a Purchase can pick the iOS handling;
        /// PurchaseAndroid returns PurchaseType.Android.
        /// </summary>
        public override PurchaseType Discriminator {
            get {
                return PurchaseType.Ios;
            }
        }
        public bool DeprecatedReceipt { get; set; }
        
        public string? Receipt { get; set; }
        
        /// <summary>
        /// Target of the registered factory; the two iOS properties start as false and null until
        /// Set fills them.
        /// </summary>
        public PurchaseIos() {
        }
        
        /// <summary>
        /// Fills the inherited properties and the iOS ones in registration order.
        /// </summary>
        public PurchaseIos(
            int gameSkuId, 
            int skuGroupId, 
            string platformSkuId, 
            string orderId, 
            int userId, 
            string languageLocale, 
            string currency, 
            double? price, 
            bool deprecatedReceipt, 
            string receipt) {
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
        /// Indices 0 to 7 repeat the Purchase fields in the same order as PurchaseAndroid, and 8
        /// and 9 hold DeprecatedReceipt and Receipt. The boolean is true for exactly the indices
        /// GetNumber and SetNumber serve: 0, 1, 4, 7 and 8. Changing an index here requires the
        /// same change in all four accessor switches.
        /// </summary>
        static PurchaseIos() {
            TypeRepository.Register(
                typeof(PurchaseIos),
                new MergedChildTypeInfo(
                    typeof(PurchaseIos),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "game_sku_id", 0,true),
                        new RecordFieldInfo(typeof(int), "sku_group_id", 1,true),
                        new RecordFieldInfo(typeof(string), "platform_sku_id", 2,false),
                        new RecordFieldInfo(typeof(string), "order_id", 3,false),
                        new RecordFieldInfo(typeof(int), "user_id", 4,true),
                        new RecordFieldInfo(typeof(string), "language_locale", 5,false),
                        new RecordFieldInfo(typeof(string), "currency", 6,false),
                        new RecordFieldInfo(typeof(double?), "price", 7,true),
                        new RecordFieldInfo(typeof(bool), "deprecated_receipt", 8,true),
                        new RecordFieldInfo(typeof(string), "receipt", 9,false),
                    },
                    1893373885,
                    () => new PurchaseIos(),
                    1));
        }
        
        /// <summary>
        /// Value-type fields come back boxed, and unknown indices give null.
        /// </summary>
        object? IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.GameSkuId;
                case 1:
                    return this.SkuGroupId;
                case 2:
                    return this.PlatformSkuId;
                case 3:
                    return this.OrderId;
                case 4:
                    return this.UserId;
                case 5:
                    return this.LanguageLocale;
                case 6:
                    return this.Currency;
                case 7:
                    return this.Price;
                case 8:
                    return this.DeprecatedReceipt;
                case 9:
                    return this.Receipt;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Besides the ints and the price, the flag at index 8 converts to Number; the string slots
        /// and unknown indices yield a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0:
                    return (Number)this.GameSkuId;
                case 1:
                    return (Number)this.SkuGroupId;
                case 4:
                    return (Number)this.UserId;
                case 7:
                    return (Number)this.Price;
                case 8:
                    return (Number)this.DeprecatedReceipt;
                default:
                    return new Number();
            }
        }
        
        /// <summary>
        /// An int or bool slot (0, 1, 4 or 8) throws NullReferenceException when value is null,
        /// because unboxing null to a non-nullable type fails. The price slot and the string slots
        /// take null, and unknown indices change nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object? value) {
            switch (index) {
                case 0:
                    this.GameSkuId = (int)value!;
                    break;
                case 1:
                    this.SkuGroupId = (int)value!;
                    break;
                case 2:
                    this.PlatformSkuId = (string)value!;
                    break;
                case 3:
                    this.OrderId = (string)value!;
                    break;
                case 4:
                    this.UserId = (int)value!;
                    break;
                case 5:
                    this.LanguageLocale = (string)value!;
                    break;
                case 6:
                    this.Currency = (string)value!;
                    break;
                case 7:
                    this.Price = (double?)value!;
                    break;
                case 8:
                    this.DeprecatedReceipt = (bool)value!;
                    break;
                case 9:
                    this.Receipt = (string)value!;
                    break;
            }
        }
        
        /// <summary>
        /// Converts the Number back to the property's type for the five numeric slots; for example,
        /// a Number passed with index 8 becomes the DeprecatedReceipt flag. Other indices are
        /// ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0:
                    this.GameSkuId = (int)value;
                    break;
                case 1:
                    this.SkuGroupId = (int)value;
                    break;
                case 4:
                    this.UserId = (int)value;
                    break;
                case 7:
                    this.Price = (double?)value;
                    break;
                case 8:
                    this.DeprecatedReceipt = (bool)value;
                    break;
            }
        }
    }
}
