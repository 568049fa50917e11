/*
 * Integer constants for trade visual states: 0 close, 1 trade, 2 offer submission.
 */
namespace Belsavio.Pages.Trade
{
	internal class TradeVisualState
	{
		public const int Close = 0;
		public const int Trade = 1;
		public const int TradeOfferSubmission = 2;
	}
}
