/*
 * Summarises incoming hostile marches for alerting. It counts attacks and scouts from the job list
 * and combines them with a rally-attack count and watchtower availability.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public struct EnemyInfo
	{
		public EnemyInfo(IEnumerable<JobMarch> jobs, int enemyRallyAttaksCount, bool hasWatchtowerAbility) : this()
		{
			// A null job list becomes empty, so both counts are zero. For example, jobs Go,
			// RallyAttack and Scout give EnemyCount 2 and ScoutCount 1.
			Jobs = jobs == null ? Enumerable.Empty<JobMarch>() : jobs;
			HasWatchtowerAbility = hasWatchtowerAbility;
			EnemyCount = Jobs.Where(x => x.MarchType == MarchType.Go || x.MarchType == MarchType.RallyAttack).Count();
			ScoutCount = Jobs.Where(x => x.MarchType == MarchType.Scout).Count();
			EnemyRallyAttacksCount = enemyRallyAttaksCount;
		}
		public int EnemyCount { get; }
		public int EnemyRallyAttacksCount { get; }
		public int ScoutCount { get; }
		public IEnumerable<JobMarch> Jobs { get; }

		public bool HasMarch { get { return EnemyCount > 0; } }
		public bool HasScout { get { return ScoutCount > 0; } }
		/// <summary>
		/// Without the watchtower ability no alert is required, whatever the counts.
		/// </summary>
		public bool HasRequiredAlert { get { return HasWatchtowerAbility && (HasMarch || HasScout || HasEnemyRallyAttacks); } }

		public bool HasWatchtowerAbility { get; }

		public bool HasEnemyRallyAttacks { get { return EnemyRallyAttacksCount > 0; } }
	}
}
