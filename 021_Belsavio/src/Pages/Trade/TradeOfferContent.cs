/*
 * An empty view derived from the shared CommonView, with no members of its own.
 */
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Common.Thumbnail;
using UnityEngine;

namespace Belsavio.Pages.Trade
{
	public class TradeOfferContent : WelneLio.UI.Controls.CommonView
	{
	}
}
