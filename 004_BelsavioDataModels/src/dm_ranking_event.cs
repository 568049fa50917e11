/*
 * Describes a ranking event: reward tiers by required point and by rank range, top rank entries
 * with a separate MyRank entry, and a progress record that pairs one rank-range reward with point
 * rewards. Each class registers its fields by index with TypeRepository and reads or writes them
 * through IRecordAccessor switches that use the same numbering. Constructors deep-clone nested
 * objects and turn sequences into arrays. The master repository flows down to every nested reward
 * and rank holder, while the sync repository reaches only the rank entries of RankingEventInfo. In
 * both cases only children already set at call time receive it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Enums;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Aggregates the reward tables and rank entries; TopRanks and MyRank are internal but still
    /// read and written by index 2 and 3 through IRecordAccessor.
    /// </summary>
    public class RankingEventInfo : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters = null;
        protected SyncRepository _inventories = null;
        public RankingEventPointReward[] PointRewards { get; set; }
        public RankingEventRankingReward[] RankingRewards { get; set; }
        internal RankingEventRank[] TopRanks { get; set; }
        internal RankingEventRank MyRank { get; set; }

        public RankingEventInfo()
        {
        }

        /// <summary>
        /// The copy deep-clones every nested reward and rank, so editing the copy leaves x
        /// unchanged; the repository fields are not copied.
        /// </summary>
        public RankingEventInfo(RankingEventInfo x) : this(x.PointRewards, x.RankingRewards, x.TopRanks, x.MyRank)
        {
        }

        /// <summary>
        /// Each argument is optional: null leaves the property null, while an empty sequence yields
        /// an empty array, so the two cases stay distinguishable.
        /// </summary>
        public RankingEventInfo(IEnumerable<RankingEventPointReward> pointRewards, IEnumerable<RankingEventRankingReward> rankingRewards, IEnumerable<RankingEventRank> topRanks, RankingEventRank myRank)
        {
            if (pointRewards != null)
                this.PointRewards = pointRewards.Select(a => a.DeepClone()).ToArray();
            if (rankingRewards != null)
                this.RankingRewards = rankingRewards.Select(a => a.DeepClone()).ToArray();
            if (topRanks != null)
                this.TopRanks = topRanks.Select(a => a.DeepClone()).ToArray();
            if (myRank != null)
                this.MyRank = myRank.DeepClone();
        }

        static RankingEventInfo()
        {
            // Field indices 0–3 must match the case numbers in Get and Set.
            TypeRepository.Register(typeof(RankingEventInfo), new ComplexTypeInfo(typeof(RankingEventInfo), new[] {
                new RecordFieldInfo(typeof(RankingEventPointReward[]), "point_rewards", 0),
                new RecordFieldInfo(typeof(RankingEventRankingReward[]), "ranking_rewards", 1),
                new RecordFieldInfo(typeof(RankingEventRank[]), "top_ranks", 2),
                new RecordFieldInfo(typeof(RankingEventRank), "my_rank", 3),
            }, 953582618, New, null));
        }

        private static RankingEventInfo New() => new RankingEventInfo();


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.PointRewards;
                case 1: return this.RankingRewards;
                case 2: return this.TopRanks;
                case 3: return this.MyRank;
                default: return null;
            }
        }

        /// <summary>
        /// Arrays are stored as given, without cloning, unlike the constructors.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.PointRewards = (RankingEventPointReward[])value; break;
                case 1: this.RankingRewards = (RankingEventRankingReward[])value; break;
                case 2: this.TopRanks = (RankingEventRank[])value; break;
                case 3: this.MyRank = (RankingEventRank)value; break;
            }
        }

        /// <summary>
        /// Reaches all four children, each only if it is non-null at the time of the call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (PointRewards != null)
                PointRewards.SetRepository(repository);
            if (RankingRewards != null)
                RankingRewards.SetRepository(repository);
            if (TopRanks != null)
                TopRanks.SetRepository(repository);
            if (MyRank != null)
                MyRank.SetRepository(repository);
        }

        /// <summary>
        /// Skips the reward tables, because RankingEventPointReward and RankingEventRankingReward
        /// implement only IDependent&lt;MasterRepository&gt;.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (TopRanks != null)
                TopRanks.SetRepository(repository);
            if (MyRank != null)
                MyRank.SetRepository(repository);
        }
    }

    /// <summary>
    /// Pairs a required point total, held as long, with the reward plans attached to it.
    /// </summary>
    public class RankingEventPointReward : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters = null;
        public long RequiredPoint { get; set; }
        public RewardPlan[] Rewards { get; set; }

        public RankingEventPointReward()
        {
        }

        public RankingEventPointReward(RankingEventPointReward x) : this(x.RequiredPoint, x.Rewards)
        {
        }

        /// <summary>
        /// rewards null leaves Rewards null; otherwise each plan is deep-cloned into a new array.
        /// </summary>
        public RankingEventPointReward(long requiredPoint, IEnumerable<RewardPlan> rewards)
        {
            this.RequiredPoint = requiredPoint;
            if (rewards != null)
                this.Rewards = rewards.Select(a => a.DeepClone()).ToArray();
        }

        static RankingEventPointReward()
        {
            // Registers required_point as long, so the value read by index 0 is a boxed long.
            TypeRepository.Register(typeof(RankingEventPointReward), new ComplexTypeInfo(typeof(RankingEventPointReward), new[] {
                new RecordFieldInfo(typeof(long), "required_point", 0),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 1),
            }, -87647669, New, null));
        }

        private static RankingEventPointReward New() => new RankingEventPointReward();


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.RequiredPoint;
                case 1: return this.Rewards;
            }
            return null;
        }

        /// <summary>
        /// Index 0 unboxes to long exactly: a boxed int such as 100 rather than 100L throws
        /// InvalidCastException instead of widening.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.RequiredPoint = (long)value; break;
                case 1: this.Rewards = (RewardPlan[])value; break;
            }
        }

        /// <summary>
        /// Only the master repository is accepted, since the class has no sync dependency.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null)
                Rewards.SetRepository(repository);
        }
    }

    /// <summary>
    /// Pairs one RankingEventRankingReward with an array of RankingEventPointReward entries.
    /// </summary>
    public class RankingEventProgress : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters = null;
        public RankingEventRankingReward RankingReward { get; set; }
        public RankingEventPointReward[] PointRewards { get; set; }

        public RankingEventProgress()
        {
        }

        public RankingEventProgress(RankingEventProgress x) : this(x.RankingReward, x.PointRewards)
        {
        }

        /// <summary>
        /// Both arguments are optional, and a null one leaves the matching property null.
        /// </summary>
        public RankingEventProgress(RankingEventRankingReward rankingReward, IEnumerable<RankingEventPointReward> pointRewards)
        {
            if (rankingReward != null)
                this.RankingReward = rankingReward.DeepClone();
            if (pointRewards != null)
                this.PointRewards = pointRewards.Select(a => a.DeepClone()).ToArray();
        }

        static RankingEventProgress()
        {
            TypeRepository.Register(typeof(RankingEventProgress), new ComplexTypeInfo(typeof(RankingEventProgress), new[] {
                new RecordFieldInfo(typeof(RankingEventRankingReward), "ranking_reward", 0),
                new RecordFieldInfo(typeof(RankingEventPointReward[]), "point_rewards", 1),
            }, -1673426820, New, null));
        }

        private static RankingEventProgress New() => new RankingEventProgress();


        /// <summary>
        /// Unknown indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.RankingReward;
                case 1: return this.PointRewards;
            }
            return null;
        }

        /// <summary>
        /// Both values are stored by reference, without cloning.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.RankingReward = (RankingEventRankingReward)value; break;
                case 1: this.PointRewards = (RankingEventPointReward[])value; break;
            }
        }

        /// <summary>
        /// Forwards to RankingReward and the PointRewards array when they are set; RankingReward in
        /// turn passes it to its own Rewards.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (RankingReward != null)
                RankingReward.SetRepository(repository);
            if (PointRewards != null)
                PointRewards.SetRepository(repository);
        }
    }

    /// <summary>
    /// Holds the Top and Bottom rank bounds of one reward tier together with its reward plans.
    /// </summary>
    public class RankingEventRankingReward : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters = null;
        public int Top { get; set; }
        public int Bottom { get; set; }
        public RewardPlan[] Rewards { get; set; }

        public RankingEventRankingReward()
        {
        }

        public RankingEventRankingReward(RankingEventRankingReward x) : this(x.Top, x.Bottom, x.Rewards)
        {
        }

        /// <summary>
        /// rewards null leaves Rewards null; otherwise each plan is deep-cloned into a new array.
        /// </summary>
        public RankingEventRankingReward(int top, int bottom, IEnumerable<RewardPlan> rewards)
        {
            this.Top = top;
            this.Bottom = bottom;
            if (rewards != null)
                this.Rewards = rewards.Select(a => a.DeepClone()).ToArray();
        }

        static RankingEventRankingReward()
        {
            TypeRepository.Register(typeof(RankingEventRankingReward), new ComplexTypeInfo(typeof(RankingEventRankingReward), new[] {
                new RecordFieldInfo(typeof(int), "top", 0),
                new RecordFieldInfo(typeof(int), "bottom", 1),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 2),
            }, 668378682, New, null));
        }

        private static RankingEventRankingReward New() => new RankingEventRankingReward();


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Top;
                case 1: return this.Bottom;
                case 2: return this.Rewards;
                default: return null;
            }
        }

        /// <summary>
        /// Top and Bottom unbox to int, so null throws, while Rewards accepts null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Top = (int)value; break;
                case 1: this.Bottom = (int)value; break;
                case 2: this.Rewards = (RewardPlan[])value; break;
            }
        }

        /// <summary>
        /// Forwards only to Rewards, and only when it is already set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null)
                Rewards.SetRepository(repository);
        }
    }
}
