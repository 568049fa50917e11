/*
 * Computes how long rally preparation really takes for one master entry. It subtracts a flat
 * reduction from the master duration, floors the result at zero, then divides by the boost ratio
 * derived from the gain.
 */
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 集結準備時間情報
    /// </summary>
    public class RallyAttackPromotionDurationInfo : DisposeOnDetachingBindableBase
    {
        private RallyPreparationDurationMaster Master { get; }

        /// <summary>
        /// 集結準備時間の短縮量
        /// </summary>
        public int RallyPreparationDurationSpeed { get; }

        /// <summary>
        /// 集結準備時間のブースト効果
        /// </summary>
        public int RallyPreparationDurationSpeedBoostedGain { get; }

        public RallyAttackPromotionDurationInfo(RallyPreparationDurationMaster master, int durationSpeed, int durationSpeedGain)
        {
            Master = master;
            RallyPreparationDurationSpeed = durationSpeed;
            RallyPreparationDurationSpeedBoostedGain = durationSpeedGain;
        }

        public int Id => Master.Id;

        /// <summary>
        /// 実際の所要秒数
        /// </summary>
        public int ActualDurationSeconds
        {
            get
            {
                var seconds = GetDurationSeconds();
                // Skips the division when nothing remains, so a zero duration stays zero.
                if (seconds == 0) return seconds;
                // The int cast truncates. For example, 300 master seconds less 60 gives 240, and
                // if GainToRatio returned 1.5 the result would be 160.
                return (int)(seconds / AbilityRepositoryExtensions.GainToRatio(RallyPreparationDurationSpeedBoostedGain));
            }
        }

        private int GetDurationSeconds()
        {
            var seconds = Master.DurationSeconds - RallyPreparationDurationSpeed;
            return seconds > 0 ? seconds : 0;
        }
    }
}
