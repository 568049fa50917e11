/*
 * Works out the real preparation time for one rally duration option. It first subtracts the flat
 * RallyPreparationDurationSpeed from the master's seconds, clamped at zero. It then divides by the
 * ratio GainToRatio derives from the boosted gain.
 */
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
	public class RallyAttackPromotionDurationInfo : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// 出陣までにかかる標準秒数
		/// </summary>
		private RallyPreparationDurationMaster Master { get; }
		
		/// <summary>
		/// 指定出陣までにかかる秒数を短縮する隊長スキルの値[0%-]
		/// </summary>
		public int RallyPreparationDurationSpeed { get; }

		/// <summary>
		/// 指定出陣までにかかる秒数を短縮する隊長スキルの値[-0%]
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
		/// 短縮オアシスやブースト等が適応された実際にかかる秒数
		/// </summary>
		public int ActualDurationSeconds
		{
			get
			{
				int durationSeconds = GetDurationSeconds();
				// A zero base returns at once without applying the gain ratio.
				if(durationSeconds == 0) return durationSeconds;

				// The cast truncates. For example, 300 master seconds minus a speed of 60 gives
				// 240, and if GainToRatio gave 1.2 the result would be 200.
				return (int)(durationSeconds / RallyPreparationDurationSpeedBoostedGain.GainToRatio());
			}
		}

		private int GetDurationSeconds()
		{
			var s = Master.DurationSeconds - RallyPreparationDurationSpeed;
			// A speed larger than the master duration gives zero instead of a negative time.
			return s > 0 ? s : 0;
		}
	}
}
