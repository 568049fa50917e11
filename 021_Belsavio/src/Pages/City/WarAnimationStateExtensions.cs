/*
 * Maps a post-war job to the city's war animation: no job gives None, a victory gives Victory and
 * anything else Defeat.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.City
{
	public static class WarAnimationStateExtensions
	{
		public static WarAnimationState GetWarState(this JobPostwar postWar)
		{
			if (postWar == null)
			{
				return WarAnimationState.None;
			}
			if (postWar.IsVictory)
			{
				return WarAnimationState.Victory;
			}
			return WarAnimationState.Defeat;
		}
	}
}
