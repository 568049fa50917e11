/*
 * Progress message that carries the server response to opening all alliance gifts, together with
 * the loyalty point as a Fraction<long>. Both values are fixed at construction.
 */
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance.Progress
{
    public class AllianceGiftsAllOpened : IAllianceGiftAcquisitionProgress
    {
        public OpenAllAllianceGiftsResponse Response { get; private set; }
        public Fraction<long> LoyaltyPoint { get; private set; }

        public AllianceGiftsAllOpened(OpenAllAllianceGiftsResponse response, Fraction<long> loyaltyPoint)
        {
            Response = response;
            LoyaltyPoint = loyaltyPoint;
        }
    }
}
