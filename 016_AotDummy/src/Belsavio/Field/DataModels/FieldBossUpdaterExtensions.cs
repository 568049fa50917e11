/*
 * Compares a previously known field boss against a difference request or a whole sync request and
 * reports the outcome through onChanged. The callback gets the current boss when the same boss id
 * still sits at that position, or null when it is gone or replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels
{
	public static class FieldBossUpdaterExtensions
	{
		public static void CheckChange(this NotifyDifferenceRequest request, FieldDetailFieldBoss previous, Action<FieldDetailFieldBoss> onChanged)
		{
			if (previous == null)
			{
				return;
			}

			// A detail added at the boss's position is matched first: a different detail type or a
			// different boss id means the old boss is gone.
			var target = request.AddedImmovables
				.FirstOrDefault(x => x.Position == previous.Position);

			if (target != null)
			{
				if (target.Discriminator != FieldDetailType.FieldBoss)
				{
					onChanged(null);
					return;
				}

				var boss = (FieldDetailFieldBoss)target;
				if (boss.FieldBoss.Id == previous.FieldBoss.Id)
				{
					onChanged(boss);
					return;
				}

				onChanged(null);
				return;
			}

			// When nothing was added or removed at that position, onChanged is not called at all.
			var isRemoved = request.RemovedImmovables.Contains(previous.Position);

			if (isRemoved)
			{
				onChanged(null);
			}
		}

		public static void CheckChange(this NotifyWholeRequest request, FieldDetailFieldBoss previous, Action<FieldDetailFieldBoss> onChanged)
		{
			if (previous == null)
			{
				return;
			}

			// The whole request lists every immovable, so any outcome other than a match reports
			// null.
			var target = GetTarget(request.SyncResult.Immovables, previous);

			if (target != null && target.FieldBoss.Id == previous.FieldBoss.Id)
			{
				onChanged(target);
				return;
			}

			onChanged(null);
		}

		private static FieldDetailFieldBoss GetTarget(IEnumerable<FieldDetail> details, FieldDetailFieldBoss previous)
		{
			// FirstOrDefault yields null when no boss sits at that position.
			return (FieldDetailFieldBoss)details
				.FirstOrDefault(x => x.Position == previous.Position && x.Discriminator == FieldDetailType.FieldBoss);
		}
	}
}
