/*
 * Builds the page models for the trade flow. Each call to the group model returns a new
 * TradePageModel or TradeOfferSubmissionPageModel, and each one holds a reference back to the
 * group. The GameModel argument is accepted but not kept.
 */
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Trade
{
	public class TradeGroupModel
	{
		public TradeGroupModel(GameModel gameModel)
		{
		}

		public TradePageModel GetTrade()
		{
			return new TradePageModel(this);
		}

		public TradeOfferSubmissionPageModel GetTradeOfferSubmission()
		{
			return new TradeOfferSubmissionPageModel(this);
		}
	}
	public class TradeOfferSubmissionPageModel
	{
		public TradeOfferSubmissionPageModel(TradeGroupModel groupModel)
		{
			this.GroupModel = groupModel;
		}

		TradeGroupModel GroupModel { get; set; }
	}
	public class TradePageModel
	{
		public TradePageModel(TradeGroupModel groupModel)
		{
			this.GroupModel = groupModel;
		}

		TradeGroupModel GroupModel { get; set; }
	}
}
