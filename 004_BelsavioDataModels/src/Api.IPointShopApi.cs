/*
 * Defines a request record holding a point shop item master id and a quantity, readable and
 * writable by field index. The static constructor registers the type once with TypeRepository,
 * giving each property a wire name and index and supplying New as the factory. Get and Set then
 * map those same indices to the properties.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class BuyPointShopItemsRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        public int PointShopItemMasterId { get; set; }

        public int Quantity { get; set; }

        public BuyPointShopItemsRequest()
        {
        }

        public BuyPointShopItemsRequest(int pointShopItemMasterId, int quantity)
        {
            this.PointShopItemMasterId = pointShopItemMasterId;

            this.Quantity = quantity;
        }

        public BuyPointShopItemsRequest(BuyPointShopItemsRequest x)
            : this(x.PointShopItemMasterId, x.Quantity)
        {
        }


        static BuyPointShopItemsRequest()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(BuyPointShopItemsRequest), new ComplexTypeInfo(typeof(BuyPointShopItemsRequest),
                new[] { new RecordFieldInfo(typeof(int), "point_shop_item_master_id", 0), new RecordFieldInfo(typeof(int), "quantity", 1) }, 1525654305, New, null));
        }

        private static BuyPointShopItemsRequest New()
        {
            return new BuyPointShopItemsRequest();
        }

        /// <summary>
        /// Index 0 returns PointShopItemMasterId and 1 returns Quantity, matching the registered
        /// field order; any other index returns null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return (int)this.PointShopItemMasterId;
                case 1:
                    return (int)this.Quantity;
            }

            return (object)null;
        }

        /// <summary>
        /// Unknown indices are ignored. The value must be a boxed int, because unboxing anything
        /// else throws.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.PointShopItemMasterId = (int)value;
                    break;
                case 1:
                    this.Quantity = (int)value;
                    break;
            }
        }

    }
}
