/*
 * Progress message listing alliance gifts. The constructor copies the sequence into an array, so
 * later changes to the source do not affect it.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance.Progress
{
    public class AllianceGiftsListed : IAllianceGiftAcquisitionProgress
    {
        public IEnumerable<AllianceGift> AllianceGifts { get; private set; }

        public AllianceGiftsListed(IEnumerable<AllianceGift> gifts)
        {
            AllianceGifts = gifts.ToArray();
        }
    }
}
