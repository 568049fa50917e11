/*
 * Builds BattleAttendee records from the rally jobs they are shown as, choosing the BattleType
 * from the job's concrete type or march type. Each path ends in the BattleAttendee constructor,
 * which deep-clones the user, valiant and soldiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class BattleAttendeeExtensions
    {
        public static BattleAttendee ToBattleAttendee(this JobRallyPreparation promotersJob, IEnumerable<JobRallyPreparation> jobs)
        {
            var type = BattleType.RallyPreparation;
            var job = promotersJob;
            // Soldiers from all jobs are combined through SoldierExtensions.Merge, while id,
            // dates, user and valiant come from promotersJob alone.
            var soldiers = SoldierExtensions.Merge(jobs.Select(j => j.Soldiers.AsEnumerable()));

            return new BattleAttendee(type, job.OriginalId, job.StartDate, job.FinishDate, job.UserOutline, job.ValiantInfo, soldiers);
        }

        /// <summary>
        /// JobMarch is tried before JobRallyPreparation; any other job type throws.
        /// </summary>
        public static BattleAttendee ToBattleAttendee(this Job job)
        {
            var marchJob = job as JobMarch;
            if (marchJob != null)
                return marchJob.ToBattleAttendee();

            var rallyPreprationJob = job as JobRallyPreparation;
            if (rallyPreprationJob != null)
                return rallyPreprationJob.ToBattleAttendee();

            throw new InvalidOperationException();
        }

        public static BattleAttendee ToBattleAttendee(this JobMarch job)
        {
            // Only RallyMarshal and RallyAttack marches map to a battle type; any other march type
            // throws below.
            var type = job.MarchType == MarchType.RallyMarshal ? BattleType.RallyMarshal : job.MarchType == MarchType.RallyAttack ? BattleType.RallyAttack : (BattleType?)null;
            if (type == null)
                throw new InvalidOperationException("JobMarch.MarchType must be either RallyMarshal or RallyAttack");

            // GetValueOrDefault cannot hit the default here, because null was rejected above.
            return new BattleAttendee(type.GetValueOrDefault(), job.OriginalId, job.StartDate, job.FinishDate, job.UserOutline, job.ValiantInfo, job.Soldiers);
        }

        public static BattleAttendee ToBattleAttendee(this JobRallyPreparation job) =>
            new BattleAttendee(BattleType.RallyPreparation, job.OriginalId, job.StartDate, job.FinishDate, job.UserOutline, job.ValiantInfo, job.Soldiers);
    }
}
