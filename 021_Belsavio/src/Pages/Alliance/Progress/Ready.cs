/*
 * Progress message announcing that gift acquisition is ready. It carries the gift count, a
 * first-step flag, the rank required to open all gifts, and a VIP state that is read lazily. The
 * receiver answers by setting Response to a ReadyResult.
 */
using System;
using TaskInteraction;

namespace Belsavio.Pages.Alliance.Progress
{
    public class Ready : IAllianceGiftAcquisitionProgress, IResponsiveMessage, IResponsiveMessage<ReadyResult>
    {
        /// <summary>
        /// The delegate is invoked on every read of VipState, so readers see the state at read time
        /// rather than a snapshot.
        /// </summary>
        private Func<AllianceGiftPageModel.VipStateFlags> _getVipState;

        public Ready(int giftCount, bool isFirst, int requiredRankForOpenAllAllianceGifts, Func<AllianceGiftPageModel.VipStateFlags> getVipState)
        {
            GiftCount = giftCount;
            IsFirst = isFirst;
            _getVipState = getVipState;
            RequiredRankForOpenAllAllianceGifts = requiredRankForOpenAllAllianceGifts;
        }

        public int GiftCount { get; private set; }
        public bool IsFirst { get; private set; }
        /// <summary>
        /// Zero gifts means there is nothing left to acquire; for example, GiftCount 0 makes
        /// IsCompleted true.
        /// </summary>
        public bool IsCompleted => GiftCount == 0;
        public AllianceGiftPageModel.VipStateFlags VipState => _getVipState();
        public int RequiredRankForOpenAllAllianceGifts { get; private set; }

        public ReadyResult Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            // A non-null value that is not a ReadyResult throws InvalidCastException, while null
            // passes through.
            set { Response = (ReadyResult) value; }
        }

        /// <summary>
        /// Confirmation is asked on the first step only, so shouldConfirm is IsFirst; no rank is
        /// required and no VIP state is known.
        /// </summary>
        public Ready(int giftCount, bool shouldConfirm)
            : this(giftCount, shouldConfirm, 0, () => default(AllianceGiftPageModel.VipStateFlags))
        {
        }
    }
}
