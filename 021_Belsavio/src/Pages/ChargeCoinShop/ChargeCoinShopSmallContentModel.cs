/*
 * Charge coin shop item that adds nothing to the base model; it passes its payment model, lineup
 * entry, platform and currency straight through.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// タレント資金用のアイテム
	/// </summary>
	public class ChargeCoinShopSmallContentModel : ChargeCoinShopContentModelBase
	{
		public ChargeCoinShopSmallContentModel(PaymentModel model, SkuLineupItem sku, ClientPlatformType clientPlatformType, string currency) : base(model, sku, clientPlatformType, currency)
		{
		}
	}
}
