/*
 * Splits an open-all-gifts response into the loyalty point total and the remaining rewards, sorted
 * and wrapped as row models.
 */
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using System;

namespace Belsavio.Pages.Alliance
{
    public class AllianceGiftAllOpenResultDialogModel : BindableBase
    {
        public AllianceGiftAllOpenResultDialogModel(Belsavio.DataModels.OpenAllAllianceGiftsResponse result)
        {
            // Only the first loyalty RewardPlanResource counts; with none, the total is 0.
            var planResource = result.Rewards.OfType<RewardPlanResource>().FirstOrDefault(x => x.ParameterCode == ParameterCode.Loyalty);
            ReceivedTotalPoint = planResource?.Quantity ?? 0L;
            // That one entry is left out of the list, so further loyalty entries would still
            // appear as rows.
            RewardContents = result.Rewards.Where(x => x != planResource).Sort().Select(x => new AllianceGiftAllOpenResultRewardContentModel(x)).ToIndexedArray();
        }

        public long ReceivedTotalPoint { get; private set; }

        public AllianceGiftAllOpenResultRewardContentModel[] RewardContents { get; private set; }
    }
}
