/*
 * A read-only wrapper over a SystemGift that raises no change notifications. IsExpired uses the
 * same negative-ticks rule as the row's countdown, so a remaining time of exactly zero is not
 * expired.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;
using GeneratedCommon.Data;
using I2.Loc;

using TimeSpan = System.TimeSpan;

namespace Belsavio.Pages.Others
{
    public class OthersSystemGiftContentModel
    {
        private SystemGift _gift;
        public OthersSystemGiftContentModel(SystemGift gift)
        {
            _gift = gift;
        }

        public SystemGift Gift => _gift;

        public RewardPlan Reward => _gift.Reward;
        public TimeSpan RemainderTime => _gift.RemainderTime;
        public string Message => _gift.Message;
        public bool IsExpired => _gift.RemainderTime.Ticks < 0L;
    }
}
