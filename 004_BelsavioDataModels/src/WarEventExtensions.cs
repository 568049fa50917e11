/*
 * Lets any WarEvent be asked for domination timing. Both helpers return null unless it is a
 * WarEventCrystalCastleDomination.
 */
namespace Belsavio.DataModels
{
	using System;

	public static class WarEventExtensions
	{
		public static DateTimeOffset? GetDominatingFinishDate(this WarEvent warEvent)
		{
			return (warEvent as WarEventCrystalCastleDomination)?.DominatingFinishDate;
		}

		public static TimeSpan? GetDominatingTimer(this WarEvent warEvent)
		{
			return (warEvent as WarEventCrystalCastleDomination)?.GetRemainderDominatingTimer();
		}
	}
}
