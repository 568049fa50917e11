namespace Belsavio.DataModels {
	public static class SleepModeOptionExtensions {
		/// <summary>
		/// ２つの対象となる設定項目が異なる値かどうかを判定します。
		/// </summary>
		/// <remarks><see cref="SleepModeOption.StartTime"/>と<see cref="SleepModeOption.EndTime"/>が異なるかどうかを判定しています。</remarks>
		/// <param name="opt">現在の設定項目。</param>
		/// <param name="target">比較する設定項目。</param>
		/// <returns>比較対象の値が異なるなら<see langword="true"/>、同じなら<see langword="false"/>。</returns>
		public static bool IsChange(this SleepModeOption opt, SleepModeOption target) {
			// True when either the start or the end time differs; both equal means no change.
			return !TimeOfDayExtensions.IsSameTime(opt.StartTime, target.StartTime) ||
				!TimeOfDayExtensions.IsSameTime(opt.EndTime, target.EndTime);
		}
	}
}
