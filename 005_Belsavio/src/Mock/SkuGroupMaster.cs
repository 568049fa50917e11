/*
 * Mutable master record for a SKU group; ToGroup copies its current field values into a SkuGroup.
 * The Items array is passed on as the same reference.
 */
using System;

using Belsavio.DataModels;

namespace Belsavio.Mock
{
	internal class SkuGroupMaster
	{
		public int Id;
		public int Order;
		public int? IconImageId;
		public bool? IsRecommended;
		public int BannerImageId;
		public DateTime StartDate;
		public DateTime? EndDate;
		public int? MaxPurchaseCount;
		public int? PrecedingGroupId;
		public SkuItemMaster[] Items;

		public SkuGroup ToGroup()
		{
			return new SkuGroup(Id, Order, StartDate, EndDate, MaxPurchaseCount, IsRecommended, BannerImageId, Items);
		}
	}
}
