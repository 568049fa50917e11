/*
 * Models a ranking list: an abstract Ranking entry with a rank and a string point value, and a
 * RankingDetail that groups a name, a period, a separate MyRanking entry and the list of entries.
 * Ranking is registered as a merged base type that names RankingUser and RankingAlliance, and
 * New(RankingType) picks the concrete class for a discriminator. RankingDetail deep-clones its
 * nested objects when constructed and forwards both repositories to its entries, while each
 * Ranking only stores them.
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
    public abstract class Ranking : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters = null;
        protected SyncRepository _inventories = null;
        /// <summary>
        /// Returns the enum's default value in the base class; subclasses can override it to report
        /// their own kind.
        /// </summary>
        public virtual RankingType Discriminator => default;
        public int Rank { get; set; }
        /// <summary>
        /// Stored and registered as a string, so Set expects a string and no numeric conversion
        /// happens here.
        /// </summary>
        public string Point { get; set; }

        public Ranking()
        {
        }

        /// <summary>
        /// Usable only from a subclass constructor, since Ranking is abstract; it copies Rank and
        /// Point and leaves the repository fields null.
        /// </summary>
        public Ranking(Ranking x) : this(x.Rank, x.Point)
        {
        }

        public Ranking(int rank, string point)
        {
            this.Rank = rank;
            this.Point = point;
        }

        /// <summary>
        /// Maps a discriminator to a new empty subclass instance. User gives RankingUser and
        /// Alliance gives RankingAlliance, and any other value falls back to RankingUser instead of
        /// failing.
        /// </summary>
        public static Ranking New(RankingType disc)
        {
            switch (disc)
            {
                case RankingType.User: return new RankingUser();
                case RankingType.Alliance: return new RankingAlliance();
            }
            return new RankingUser();
        }

        static Ranking()
        {
            // Registers the shared fields at indices 0 and 1 together with the concrete subtypes
            // RankingUser and RankingAlliance; the indices must match the Get and Set switches
            // below.
            TypeRepository.Register(typeof(Ranking), new MergedBaseTypeInfo(typeof(Ranking), new[] {
                new RecordFieldInfo(typeof(int), "rank", 0),
                new RecordFieldInfo(typeof(string), "point", 1),
            }, 391273373, new[] { typeof(RankingUser),typeof(RankingAlliance),  }, null));
        }

        private static Ranking New() => null;


        /// <summary>
        /// Covers only the base fields, and an unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Rank;
                case 1: return this.Point;
            }
            return null;
        }

        /// <summary>
        /// Null for index 0 throws when unboxed, while index 1 accepts null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Rank = (int)value; break;
                case 1: this.Point = (string)value; break;
            }
        }

        /// <summary>
        /// Stores the repository without forwarding it, because a Ranking holds no nested objects.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }

    /// <summary>
    /// Groups a named ranking list with its period, a separate MyRanking entry and the Rankings
    /// array; entries are typed as the abstract Ranking, so each may be either registered subtype.
    /// </summary>
    public class RankingDetail : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters = null;
        protected SyncRepository _inventories = null;
        public string Name { get; set; }
        public Period Period { get; set; }
        public Ranking MyRanking { get; set; }
        public Ranking[] Rankings { get; set; }

        public RankingDetail()
        {
        }

        public RankingDetail(RankingDetail x) : this(x.Name, x.Period, x.MyRanking, x.Rankings)
        {
        }

        /// <summary>
        /// Deep-clones Period, MyRanking and every entry of rankings, and a null argument leaves
        /// the matching property null.
        /// </summary>
        public RankingDetail(string name, Period period, Ranking myRanking, IEnumerable<Ranking> rankings)
        {
            this.Name = name;
            if (period != null)
                this.Period = period.DeepClone();
            if (myRanking != null)
                this.MyRanking = myRanking.DeepClone();
            if (rankings != null)
                this.Rankings = rankings.Select(a => a.DeepClone()).ToArray();
        }

        static RankingDetail()
        {
            // Field indices 0–3 here must match the case numbers in Get and Set.
            TypeRepository.Register(typeof(RankingDetail), new ComplexTypeInfo(typeof(RankingDetail), new[] {
                new RecordFieldInfo(typeof(string), "name", 0),
                new RecordFieldInfo(typeof(Period), "period", 1),
                new RecordFieldInfo(typeof(Ranking), "my_ranking", 2),
                new RecordFieldInfo(typeof(Ranking[]), "rankings", 3),
            }, 1911825333, New, null));
        }

        private static RankingDetail New() => new RankingDetail();


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Name;
                case 1: return this.Period;
                case 2: return this.MyRanking;
                case 3: return this.Rankings;
                default: return null;
            }
        }

        /// <summary>
        /// Values are stored as given, without cloning, so the record shares them with whoever
        /// passed them in.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Name = (string)value; break;
                case 1: this.Period = (Period)value; break;
                case 2: this.MyRanking = (Ranking)value; break;
                case 3: this.Rankings = (Ranking[])value; break;
            }
        }

        /// <summary>
        /// Forwards the repository to MyRanking and the Rankings array only if they are already set
        /// when this is called.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (MyRanking != null)
                MyRanking.SetRepository(repository);
            if (Rankings != null)
                Rankings.SetRepository(repository);
        }

        /// <summary>
        /// Does the same forwarding as the master call, so entries assigned after this call do not
        /// get the sync repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (MyRanking != null)
                MyRanking.SetRepository(repository);
            if (Rankings != null)
                Rankings.SetRepository(repository);
        }
    }
}
