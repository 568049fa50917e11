/*
 * Carries the results of a depart request: an array of job differences, reward plan differences
 * and general sync differences. The static constructor registers them as fields 0 to 2, and the
 * explicit accessors move them by those indexes. Both SetRepository methods pass the given
 * repository to each non-null part. Items turns the response into one sequence of
 * SyncDifferenceItem values: the jobs array as a single item, followed by whatever the other two
 * parts report.
 */
#region Using Directives

using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;

#endregion

// ReSharper disable once CheckNamespace

namespace Belsavio.DataModels
{
    public partial struct DepartResponse
    : IRecordAccessor,
      IRecordNumberAccessor,
      IDependent<SyncRepository>,
      IDependent<MasterRepository>,
      ISyncDifferenceResponse
    {
        /// <summary>
        /// Field 0; the whole array is kept together as one item in Items.
        /// </summary>
        public SyncDifference<Job>[] Jobs { get; set; }
        /// <summary>
        /// Field 1, registered as sync_reward_plans; Items flattens its items into the response
        /// sequence.
        /// </summary>
        public RewardPlanDifferences SyncRewardPlans { get; set; }
        public SyncDifferences Sync { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DepartResponse
    {
        static DepartResponse()
        {
            // Indexes 0 to 2 must match Get and Set. The factory returns a value with all three
            // fields null.
            TypeRepository.Register(typeof(DepartResponse), new ComplexTypeInfo(
                                                                typeof(DepartResponse),
                                                                new RecordFieldInfo[]
                                                                {
                                                                    new RecordFieldInfo(
                                                                        typeof(SyncDifference<Job>[]),
                                                                        "jobs", 0, false),
                                                                    new RecordFieldInfo(
                                                                        typeof(RewardPlanDifferences),
                                                                        "sync_reward_plans", 1, false),
                                                                    new RecordFieldInfo(
                                                                        typeof(SyncDifferences),
                                                                        "sync", 2, false)
                                                                },
                                                                -1125683286,
                                                                () => default(DepartResponse),
                                                                null));
        }

        public DepartResponse(SyncDifference<Job>[] jobs, RewardPlanDifferences syncRewardPlans, SyncDifferences sync)
        {
            Jobs = jobs;
            SyncRewardPlans = syncRewardPlans;
            Sync = sync;
        }
    }

    #endregion

    #region Accessor

    public partial struct DepartResponse
    {
        /// <summary>
        /// Returns the stored references, so the Jobs array is shared with the caller.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Jobs;
                case 1:
                    return SyncRewardPlans;
                case 2:
                    return Sync;
                default:
                    return null;
            }
        }

        /// <summary>
        /// None of the three fields is numeric, so every index gives default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Each index casts to its field's type, so a mismatched value throws InvalidCastException
        /// and null clears a field.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Jobs = (SyncDifference<Job>[]) value;
                    break;
                case 1:
                    SyncRewardPlans = (RewardPlanDifferences) value;
                    break;
                case 2:
                    Sync = (SyncDifferences) value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    #endregion

    #region Dependencies

    public partial struct DepartResponse
    {
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Each part is checked for null separately, so a missing Jobs array does not stop the
            // other parts from getting the repository.
            if (Jobs != null) Jobs.SetRepository(repository);
            if (SyncRewardPlans != null) SyncRewardPlans.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Forwards the master repository to all three parts in the same way.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Jobs != null) Jobs.SetRepository(repository);
            if (SyncRewardPlans != null) SyncRewardPlans.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
    }

    #endregion

    #region Sync Differences

    public partial struct DepartResponse
    {
        /// <summary>
        /// The sequence holds one item labelled Jobs if the array is set, then every item from
        /// SyncRewardPlans, then every item from Sync. For example, with Jobs and SyncRewardPlans
        /// null and Sync reporting two items, the result is just those two items. It is evaluated
        /// lazily over a copy of the struct.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Jobs != null) yield return new SyncDifferenceItem("Jobs", Jobs);
                if (SyncRewardPlans != null)
                    foreach (var item in SyncRewardPlans.GetSyncDifferenceItems())
                        yield return item;
                if (Sync != null)
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }

    #endregion
}
