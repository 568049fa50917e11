/*
 * Turns rally jobs back into BattleAttendee records, mirroring BattleAttendee.ToJob. Marches map
 * to RallyMarshal or RallyAttack by march type, and rally preparations map to RallyPreparation.
 * Any other job throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class BattleAttendeeExtensions
	{
		/// <summary>
		/// Takes ids, dates, outline and valiant info from promotersJob. Soldiers come from every
		/// job in jobs, combined through Merge, so promotersJob's own soldiers count only if it is
		/// also in jobs.
		/// </summary>
		public static BattleAttendee ToBattleAttendee(this JobRallyPreparation promotersJob, IEnumerable<JobRallyPreparation> jobs)
		{
			var p = promotersJob;
			var soldiers = jobs.Select(j => j.Soldiers.AsEnumerable()).Merge().ToArray();
			return new BattleAttendee(BattleType.RallyPreparation, p.OriginalId, p.StartDate, p.FinishDate, p.UserOutline, p.ValiantInfo, soldiers);
		}

		/// <summary>
		/// Dispatches on the runtime type, trying JobMarch first, then JobRallyPreparation.
		/// </summary>
		public static BattleAttendee ToBattleAttendee(this Job job)
		{
			if (job is JobMarch jobMarch)
				return jobMarch.ToBattleAttendee();
			if (job is JobRallyPreparation jobRallyPreparation)
				return jobRallyPreparation.ToBattleAttendee();
			throw new InvalidOperationException();
		}
		
		/// <summary>
		/// A march whose MarchType is neither RallyMarshal nor RallyAttack leaves type null and
		/// throws.
		/// </summary>
		public static BattleAttendee ToBattleAttendee(this JobMarch job)
		{
			var type = job.MarchType == MarchType.RallyMarshal ? BattleType.RallyMarshal
				: job.MarchType == MarchType.RallyAttack ? BattleType.RallyAttack
				: ((BattleType?)null);
			if (type == null)
				throw new InvalidOperationException("JobMarch.MarchType must be either RallyMarshal or RallyAttack");
			return new BattleAttendee(type.Value, job.OriginalId, job.StartDate, job.FinishDate, job.UserOutline, job.ValiantInfo, job.Soldiers);
		}

		public static BattleAttendee ToBattleAttendee(this JobRallyPreparation job)
			=> new BattleAttendee(BattleType.RallyPreparation, job.OriginalId, job.StartDate, job.FinishDate, job.UserOutline, job.ValiantInfo, job.Soldiers);
	}
}
