/*
 * Holds an item's display data and sale terms and decides whether a user can buy it. ForSaleBy
 * reads which currencies the SellingInfo prices. GetBuyAbility puts the alliance and balance
 * checks on top of that and returns the first failing reason. The field layout is registered for
 * index-based access like the other records.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ItemInfo
        : IRecordAccessor
    {
        /// <summary>
        /// True when the item can be bought with either currency.
        /// </summary>
        public bool ForSale => ForSaleBy(ParameterCode.ChargeCoin) || ForSaleBy(ParameterCode.Loyalty);
        public bool ForSaleBy(ParameterCode code)
        {
            switch (code)
            {
                case ParameterCode.ChargeCoin:
                    // A missing SellingInfo or price counts as not for sale rather than throwing.
                    return (this.SellingInfo?.ChargeCoin.HasValue) ?? false;
                case ParameterCode.Loyalty:
                    // A loyalty price alone is not enough: without an AllianceLevel the item is
                    // not sold for loyalty.
                    return ((this.SellingInfo?.LoyaltyPoint.HasValue) ?? false)
                        && this.AllianceLevel.HasValue;
                default:
                    return false; 
            }
        }

        /// <summary>
        /// Checks run in order and the first failure wins: on sale, then for loyalty the alliance,
        /// then the price against currency. The comparison is strict, so price 100 with currency 99
        /// gives LackOfChargeCoin and currency 100 gives Buyable. user is read only on the loyalty
        /// path.
        /// </summary>
        public BuyAbility GetBuyAbility(ParameterCode code, long currency, User user)
        {
            if (this.SellingInfo == null)
                return BuyAbility.NotSale;

            switch (code)
            {
                case ParameterCode.ChargeCoin:
                    if (!ForSaleBy(code))
                        return BuyAbility.NotSale;
                    return this.SellingInfo.ChargeCoin.Value > currency ?
                        BuyAbility.LackOfChargeCoin :
                        BuyAbility.Buyable;

                case ParameterCode.Loyalty:
                    if (!ForSaleBy(code))
                        return BuyAbility.NotSale;
                    // A user with no alliance gets the same result as one whose alliance level is
                    // too low.
                    if (!user.HasAlliance)
                        return BuyAbility.LackOfAllianceLevel;
                    // An equal level passes; ForSaleBy has already ensured AllianceLevel has a
                    // value here.
                    if (user.Alliance.Level < this.AllianceLevel.Value)
                        return BuyAbility.LackOfAllianceLevel;

                    return this.SellingInfo.LoyaltyPoint.Value > currency
                        ? BuyAbility.LackOfLoyaltyPoint
                        : BuyAbility.Buyable;

                default:
                    return BuyAbility.NotSale;
            }
        }

        public int ImageId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public SellingInfo SellingInfo { get; set; }

        public int? AllianceLevel { get; set; }

        public ItemInfo()
        {
        }

        /// <summary>
        /// SellingInfo goes through DeepClone; null stays null.
        /// </summary>
        public ItemInfo(int imageId, string name, string description, SellingInfo sellingInfo, int? allianceLevel)
        {
            ImageId = imageId;
            Name = name;
            Description = description;
            if (sellingInfo != null)
                this.SellingInfo = sellingInfo.DeepClone();
            AllianceLevel = allianceLevel;
        }

        public ItemInfo(ItemInfo x)
            : this(x.ImageId, x.Name, x.Description, x.SellingInfo, x.AllianceLevel)
        {
        }

        static ItemInfo()
        {
            // Indices must match the cases in Get and Set.
            TypeRepository.Register(typeof(ItemInfo), new ComplexTypeInfo(typeof(ItemInfo), new[]
            {
                new RecordFieldInfo(typeof(int), "image_id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(SellingInfo), "selling_info", 3),
                new RecordFieldInfo(typeof(int?), "alliance_level", 4),
            }, -1558036681, New, null));
        }

        private static ItemInfo New() => new ItemInfo();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ImageId;
                case 1: return Name;
                case 2: return Description;
                case 3: return this.SellingInfo;
                case 4: return AllianceLevel;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored; null for an int field throws NullReferenceException on
        /// unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ImageId = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: this.SellingInfo = (SellingInfo)value; break;
                case 4: AllianceLevel = (int?)value; break;
            }
        }
    }
}
