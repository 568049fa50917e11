/*
 * Holds the optional sale prices of an item in charge coin and in loyalty points, plus the selling
 * type, and registers these three fields with TypeRepository so record-based code can create the
 * object via New and read or write the fields by index through IRecordAccessor.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 販売情報
    /// </summary>
    public class SellingInfo : IRecordAccessor
    {
        /// <summary>
        /// チャージ利用時の販売価格(円)
        /// 定義されていない場合はチャージ利用不可
        /// </summary>
        public long? ChargeCoin { get; set; }

        /// <summary>
        /// ロイヤリティポイント利用時の販売価格(LP)
        /// 定義されていない場合はロイヤリティポイント利用不可
        /// </summary>
        public long? LoyaltyPoint { get; set; }

        /// <summary>
        /// 販売商品を譲渡(有償)、斡旋(無償)をするか
        /// </summary>
        public SellingType Type { get; set; }

        public SellingInfo()
        {
        }

        public SellingInfo(long? chargeCoin, long? loyaltyPoint, SellingType type)
        {
            ChargeCoin = chargeCoin;
            LoyaltyPoint = loyaltyPoint;
            Type = type;
        }

        /// <summary>
        /// All three members are value types or nullable value types, so this copy is fully
        /// independent of x.
        /// </summary>
        public SellingInfo(SellingInfo x) : this(x.ChargeCoin, x.LoyaltyPoint, x.Type)
        {
        }

        static SellingInfo()
        {
            // The prices are registered as long?, so an absent price can be carried as null; the
            // indices 0 to 2 must match the Get and Set switches.
            TypeRepository.Register(typeof(SellingInfo), new ComplexTypeInfo(typeof(SellingInfo), new[]
            {
                new RecordFieldInfo(typeof(long?), "charge_coin", 0),
                new RecordFieldInfo(typeof(long?), "loyalty_point", 1),
                new RecordFieldInfo(typeof(SellingType), "type", 2),
            }, 1142928682, New, (Func<object, IRecordAccessor>)null));
        }

        private static SellingInfo New() => new SellingInfo();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ChargeCoin;
                case 1: return LoyaltyPoint;
                case 2: return Type;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The cast to long? accepts null, but a boxed int in place of a boxed long throws
                // InvalidCastException.
                case 0: ChargeCoin = (long?)value; break;
                case 1: LoyaltyPoint = (long?)value; break;
                case 2: Type = (SellingType)value; break;
            }
        }

        #endregion
    }
}
