/*
 * Android purchase record that extends Purchase with a signature string and a data string and
 * reports PurchaseType.Android as its discriminator. The static constructor registers all ten
 * fields, the eight inherited from Purchase followed by these two. This lets the serializer create
 * an instance with the parameterless constructor and fill it through Set by index. The integer and
 * price fields can also be read and written as Number through GetNumber and SetNumber.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public class PurchaseAndroid: Purchase, IRecordAccessor, IRecordNumberAccessor {
        /// <summary>
        /// Fixed for this subclass, so code holding a Purchase can tell the concrete type;
        /// PurchaseIos returns PurchaseType.Ios instead.
        /// </summary>
        public override PurchaseType Discriminator {
            get {
                return PurchaseType.Android;
            }
        }
        public string? Signature { get; set; }
        
        public string? Data { get; set; }
        
        /// <summary>
        /// Target of the registered factory; Signature and Data stay null until Set fills them.
        /// </summary>
        public PurchaseAndroid() {
        }
        
        /// <summary>
        /// Sets the eight inherited Purchase properties and the two Android ones, in the same order
        /// as the registered indices.
        /// </summary>
        public PurchaseAndroid(
            int gameSkuId, 
            int skuGroupId, 
            string platformSkuId, 
            string orderId, 
            int userId, 
            string languageLocale, 
            string currency, 
            double? price, 
            string signature, 
            string data) {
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
        /// Indices 0 to 7 repeat the Purchase fields and 8 and 9 hold Signature and Data; they must
        /// agree with the switch cases below. The boolean is true exactly for the int and double?
        /// fields, which are indices 0, 1, 4 and 7, the ones GetNumber and SetNumber serve. The
        /// trailing argument is 2 here and 1 in PurchaseIos.
        /// </summary>
        static PurchaseAndroid() {
            TypeRepository.Register(
                typeof(PurchaseAndroid),
                new MergedChildTypeInfo(
                    typeof(PurchaseAndroid),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "game_sku_id", 0,true),
                        new RecordFieldInfo(typeof(int), "sku_group_id", 1,true),
                        new RecordFieldInfo(typeof(string), "platform_sku_id", 2,false),
                        new RecordFieldInfo(typeof(string), "order_id", 3,false),
                        new RecordFieldInfo(typeof(int), "user_id", 4,true),
                        new RecordFieldInfo(typeof(string), "language_locale", 5,false),
                        new RecordFieldInfo(typeof(string), "currency", 6,false),
                        new RecordFieldInfo(typeof(double?), "price", 7,true),
                        new RecordFieldInfo(typeof(string), "signature", 8,false),
                        new RecordFieldInfo(typeof(string), "data", 9,false),
                    },
                    1435911175,
                    () => new PurchaseAndroid(),
                    2));
        }
        
        /// <summary>
        /// Value-type fields come back boxed, and an index outside 0 to 9 yields null.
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
                    return this.Signature;
                case 9:
                    return this.Data;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Only the numeric slots 0, 1, 4 and 7 convert; the string slots and unknown indices
        /// return a default Number.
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
                default:
                    return new Number();
            }
        }
        
        /// <summary>
        /// Unboxing null into an int slot (0, 1 or 4) throws NullReferenceException, whereas the
        /// price slot 7 and the string slots accept null. A value of the wrong type throws
        /// InvalidCastException, and unknown indices are ignored.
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
                    this.Signature = (string)value!;
                    break;
                case 9:
                    this.Data = (string)value!;
                    break;
            }
        }
        
        /// <summary>
        /// Mirrors GetNumber: the Number is converted back to int for indices 0, 1 and 4 and to
        /// double? for the price at 7, and other indices are ignored.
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
            }
        }
    }
}
