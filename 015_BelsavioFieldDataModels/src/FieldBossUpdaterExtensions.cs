/*
 * Works out what a tracked field boss becomes after a server notification and passes it to a
 * callback, where null means the boss is gone or replaced. The difference overload calls back only
 * when the boss's position shows up in the added or removed lists, while the whole overload calls
 * back every time a previous boss is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels
{
	public static class FieldBossUpdaterExtensions
	{
		public static void CheckChange(this NotifyDifferenceRequest request, FieldDetailFieldBoss previous, Action<FieldDetailFieldBoss> onChanged)
		{
			if(previous == null) return;

			var added = request.AddedImmovables.FirstOrDefault(x => x.Position == previous.Position);
			if(added != null)
			{
				// Short-circuiting means the cast runs only on field bosses, and a different boss
				// id at the same position is treated as a replacement.
				if(added.Discriminator != FieldDetailType.FieldBoss || ((FieldDetailFieldBoss)added).FieldBoss.Id != previous.FieldBoss.Id)
				{
					onChanged(null);
				}
				else
				{
					onChanged((FieldDetailFieldBoss)added);
				}
			}
			else if(request.RemovedImmovables.Contains(previous.Position))
			{
				onChanged(null);
			}
		}
		public static void CheckChange(this NotifyWholeRequest request, FieldDetailFieldBoss previous, Action<FieldDetailFieldBoss> onChanged)
		{
			if(previous == null) return;

			var next = GetTarget(request.SyncResult.Immovables, previous);
			if(next != null && next.FieldBoss.Id == previous.FieldBoss.Id)
			{
				onChanged(next);
			}
			else
			{
				onChanged(null);
			}
		}
		private static FieldDetailFieldBoss GetTarget(IEnumerable<FieldDetail> details, FieldDetailFieldBoss previous)
		{
			return (FieldDetailFieldBoss)details.FirstOrDefault(x => x.Position == previous.Position && x.Discriminator == FieldDetailType.FieldBoss);
		}
	}
}
