/*
 * Progress message for opened gifts and the loyalty point fraction. The gifts are copied into an
 * array at construction, so a lazy source is enumerated only once.
 */
using WelneLio.Common;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance.Progress
{
    public class AllianceGiftsOpened : IAllianceGiftAcquisitionProgress
    {
        public IEnumerable<AllianceGift> AllianceGifts { get; private set; }
        public Fraction<long> LoyaltyPoint { get; private set; }

        public AllianceGiftsOpened(IEnumerable<AllianceGift> gifts, Fraction<long> loyaltyPoint)
        {
            AllianceGifts = gifts.ToArray();
            LoyaltyPoint = loyaltyPoint;
        }
    }
}
