/*
 * Describes one item record: its image, name, description, selling terms, required alliance level
 * and decoration level. It also decides whether the item is sold for charge coins or loyalty
 * points, and whether a given user can buy it. The static constructor registers the field schema
 * with TypeRepository, along with a factory that calls the parameterless constructor. The
 * index-based accessors read and write properties by schema position 0–5, and the numeric
 * accessors cover only the int and int? positions.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;


namespace Belsavio.DataModels
{
    /// <summary>
    /// アイテム情報
    /// </summary>
    public class ItemInfo : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// 取り扱いがあるかどうか
        /// </summary>
        public bool ForSale
        {
            get
            {
                // Any item sold for at least one of the two currencies counts as on sale.
                return ForSaleBy(ParameterCode.ChargeCoin) 
                    || ForSaleBy(ParameterCode.Loyalty);
            }
        }

        /// <summary>
        /// ユーザーが指定した種類の通貨でアイテムの購入をもちかけておりますか？
        /// （必要量を満たしているかどうかや、ラインナップにないアイテムかどうかは考慮しない）
        /// </summary>
        /// <param name="code">通貨の種類</param>
        public bool ForSaleBy(ParameterCode code)
        {
            if (code == ParameterCode.ChargeCoin)
            {
                return SellingInfo?.ChargeCoin != null;
            }
            else if (code == ParameterCode.Loyalty)
            {
                // A loyalty sale needs both a point price and a required alliance level, so an
                // item with a point price but no level is not sold for points.
                return SellingInfo?.LoyaltyPoint != null && AllianceLevel != null;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 状況に基づいた、アイテムが購入可能か調べられます。
        /// 取り扱いが無い場合はすぐに値が返りますが、
        /// ユーザー本人に関わる情報（所持金、同盟レベルなど）を取得する場合は
        /// 目的の處理を最後に回すようにしてください。
        /// </summary>
        /// <param name="code">通貨の種類</param>
        /// <param name="currency">ユーザーの所持金</param>
        /// <param name="user">.同盟情報を参照するためのパラメータ</param>
        public BuyAbility GetBuyAbility(ParameterCode code, long currency, User user)
        {
            // The SellingInfo check comes before any currency branch, so an unsold item returns
            // without touching user.
            if (SellingInfo == null)
            {
                // 取り扱いなし
                return BuyAbility.NotSale;
            }
            else if (code == ParameterCode.ChargeCoin)
            {
                // Checking ForSaleBy first guarantees that ChargeCoin has a value before .Value
                // reads it.
                if (!ForSaleBy(code))
                    return BuyAbility.NotSale;

                else if (SellingInfo.ChargeCoin.Value > currency)
                    // 所持金が代金に満たない場合
                    return BuyAbility.LackOfChargeCoin;

                else
                    // 購入可能
                    return BuyAbility.Buyable;
            }
            else if (code == ParameterCode.Loyalty)
            {
                // Checks run in a fixed order: sale, then membership, then level, then points. A
                // user short on both level and points gets LackOfAllianceLevel.
                if (!ForSaleBy(code))
                    return BuyAbility.NotSale;

                else if (!user.HasAlliance)
                    // 同盟無所属
                    return BuyAbility.LackOfAllianceLevel;

                else if (user.Alliance.Level < AllianceLevel)
                    // 同盟レベルが不足している場合
                    return BuyAbility.LackOfAllianceLevel;

                else if (SellingInfo.LoyaltyPoint.Value > currency)
                    // 代金が所持金を超える場合
                    return BuyAbility.LackOfLoyaltyPoint;

                else
                    // 購入可能
                    return BuyAbility.Buyable;
            }
            else
            {
                return BuyAbility.NotSale;
            }
        }

        /// <summary>
        /// 画像ID
        /// </summary>
        public int ImageId { get; set; }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 販売情報
        /// </summary>
        public SellingInfo SellingInfo { get; set; }

        /// <summary>
        /// 必要な同盟レベル
        /// </summary>
        public int? AllianceLevel { get; set; }

        /// <summary>
        /// 装飾レベル
        /// </summary>
        public int? DecorationLevel { get; set; }

        /// <summary>
        /// The factory registered in the static constructor uses this constructor.
        /// </summary>
        public ItemInfo()
        {
        }

        public ItemInfo(int imageId, string name, string description, SellingInfo sellingInfo, int? allianceLevel, int? decorationLevel)
        {
            ImageId = imageId;
            Name = name;
            Description = description;
            SellingInfo = sellingInfo;
            AllianceLevel = allianceLevel;
            DecorationLevel = decorationLevel;
        }

        static ItemInfo()
        {
            // Each field's position must match the case numbers in Get and Set. The last argument
            // is true exactly for the positions that GetNumber and SetNumber handle.
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "image_id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(string), "description", 2, false),
                new RecordFieldInfo(typeof(SellingInfo), "selling_info", 3, false),
                new RecordFieldInfo(typeof(int?), "alliance_level", 4, true),
                new RecordFieldInfo(typeof(int?), "decoration_level", 5, true),
            };

            TypeRepository.Register(
                typeof(ItemInfo),
                new ComplexTypeInfo(typeof(ItemInfo), fields, 148652889, () => new ItemInfo(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ImageId;
                case 1: return Name;
                case 2: return Description;
                case 3: return SellingInfo;
                case 4: return AllianceLevel;
                case 5: return DecorationLevel;
                // An unknown index yields null instead of throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)ImageId;
                case 4: return (Number)AllianceLevel;
                case 5: return (Number)DecorationLevel;
                // Non-numeric and unknown positions return default(Number).
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The value must be boxed as the exact property type, or the cast throws. Unknown
                // indices are silently ignored.
                case 0: ImageId = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: SellingInfo = (SellingInfo)value; break;
                case 4: AllianceLevel = (int?)value; break;
                case 5: DecorationLevel = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: ImageId = (int)value; break;
                case 4: AllianceLevel = (int?)value; break;
                case 5: DecorationLevel = (int?)value; break;
            }
        }
    }
}
