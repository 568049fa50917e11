/*
 * Holds one ranking's summary: its id, name, ranking and period type, and the top entries. It
 * registers these five fields with TypeRepository so that generic record code can create the
 * object and fill it by field index. The static constructor supplies the field list and the New
 * factory, and IRecordAccessor.Get and Set then read and write by the same indexes, 0 to 4. The
 * constructors deep-clone incoming rankings. The two SetRepository methods each store a repository
 * and hand it down to the rankings in TopRankings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using C = System.Collections.Generic.IEnumerable<Belsavio.DataModels.Ranking>;
using N = System.Nullable<int>;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Ranking details model.
    /// </summary>
    public class RankingOutline :
        IRecordAccessor,
        IIdentifiable,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        /// <summary>
        /// Inner accessors.
        /// </summary>
        static RankingOutline()
        {
            // Runs once, when the runtime first initialises the type. The index given to each
            // RecordFieldInfo must match the case numbers in Get and Set below; for example,
            // "period_type" is 3 in all three places. Reordering only one side would read or write
            // the wrong property.
            TypeRepository.Register(
                typeof(RankingOutline),
                new ComplexTypeInfo(
                    typeof(RankingOutline),
                    new[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(string), "name", 1),
                        new RecordFieldInfo(typeof(RankingType), "ranking_type", 2),
                        new RecordFieldInfo(typeof(PeriodType), "period_type", 3),
                        new RecordFieldInfo(typeof(Ranking[]), "top_rankings", 4)
                    },
                    582360588,
                    new Func<object>(New),
                    null
                )
            );
        }
        private static RankingOutline New()
        {
            return new RankingOutline();
        }
        /// <summary>
        /// Returns the property boxed as object; an unknown index returns null rather than
        /// throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Name;
                case 2: return this.RankingType;
                case 3: return this.PeriodType;
                case 4: return this.TopRankings;
                default: return null;
            }
        }
        /// <summary>
        /// Each cast unboxes or converts value to the property's type, so a value of the wrong type
        /// throws InvalidCastException. A null for index 0 throws NullReferenceException on
        /// unboxing. Indexes outside 0 to 4 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Name = (string)value; break;
                case 2: this.RankingType = (RankingType)value; break;
                case 3: this.PeriodType = (PeriodType)value; break;
                case 4: this.TopRankings = (Ranking[])value; break;
            }
        }

    ///<summary>
    ///ID.
    ///</summary>
    [Identifier]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Ranking type.
        /// </summary>
        public RankingType RankingType { get; set; }
        /// <summary>
        /// Period type.
        /// </summary>
        public PeriodType PeriodType { get; set; }
        /// <summary>
        /// Ranking details.
        /// Orderdered by [1st, 2nd, 3rd...].
        /// Length is less then or equal to `Parameter.Number_of_Ranking_displayed`.
        /// </summary>
        public Ranking[] TopRankings { get; set; }

        Identity IIdentifiable.Id
        {
            get { return (Identity)this.Id; }
        }

        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public RankingOutline()
        {
        }

        /// <summary>
        /// A null sequence leaves TopRankings null and an empty one gives an empty array. Otherwise
        /// each Ranking is deep-cloned into a new array, so later changes to the caller's items do
        /// not reach this outline.
        /// </summary>
        public RankingOutline(int id, string name, RankingType rankingType, PeriodType periodType, C topRankings)
        {
            Id = id;
            Name = name;
            RankingType = rankingType;
            PeriodType = periodType;
            TopRankings = (topRankings == null) ? null : topRankings.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Chains to the full constructor, so the copy gets its own cloned TopRankings; passing
        /// null for x throws NullReferenceException.
        /// </summary>
        public RankingOutline(RankingOutline x) : this(x.Id, x.Name, x.RankingType, x.PeriodType, x.TopRankings)
        {
        }

        /// <summary>
        /// Stores only the master repository and leaves the sync field as it was; TopRankings is
        /// skipped when it is null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (TopRankings != null) TopRankings.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (TopRankings != null) TopRankings.SetRepository(repository);
        }
    }
}
