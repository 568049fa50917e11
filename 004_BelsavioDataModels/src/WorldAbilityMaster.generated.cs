/*
 * Describes a world ability record: Id, name, description, image, rarity, an optional event id, a
 * base Abilities array and RankingAbilities entries that each cover a rank range. The record
 * fields are exposed by position through IRecordAccessor and registered with TypeRepository, and
 * IIdentifiable exposes Id as an Identity. GetAbilitiesFromRank answers from a per-rank array that
 * Reset builds on first use. Reset spreads each RankingAbilities entry's Abilities over ranks Top
 * through Bottom, and every other rank up to MaxEventRankCount maps to one shared empty array.
 */
using System.Linq;
using global::GeneratedCommon;
using global::GeneratedCommon.Reflection;
using global::GeneratedCommon.Repository;
using global::GeneratedCommon.Dependency;

#pragma warning disable 612, 618, 1591

namespace Belsavio.DataModels
{
    public class WorldAbilityMaster
        : global::GeneratedCommon.Reflection.IRecordAccessor
        , global::WelneLio.Inventories.IIdentifiable
    {
        /// <summary>
        /// MaxEventRankCount
        /// </summary>
        public const int MaxEventRankCount = 100;

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// ImageId
        /// </summary>
        public int ImageId { get; set; }

        /// <summary>
        /// Rarity
        /// </summary>
        public int Rarity { get; set; }

        /// <summary>
        /// EventId
        /// </summary>
        public int? EventId { get; set; }

        /// <summary>
        /// Abilities
        /// </summary>
        public global::Belsavio.DataModels.AbilityIndexedValue[] Abilities { get; set; }

        /// <summary>
        /// RankingAbilities
        /// </summary>
        public global::Belsavio.DataModels.RankingEventRankingAbilityReward[] RankingAbilities { get; set; }

        /// <summary>
        /// Lookup built by Reset, with the abilities for rank r at index r-1; null until the first
        /// GetAbilitiesFromRank call. Once built it is kept, so assigning RankingAbilities
        /// afterwards does not change what GetAbilitiesFromRank returns.
        /// </summary>
        private global::Belsavio.DataModels.AbilityIndexedValue[][] _cacheRankingAbilities = null;

        /// <summary>
        ///  Default constructor.
        /// </summary>
        public WorldAbilityMaster()
        {
        }

        /// <summary>
        /// Constructor for all fields.
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        /// <param name="imageId">ImageId</param>
        /// <param name="rarity">Rarity</param>
        /// <param name="eventId">EventId</param>
        /// <param name="abilities">Abilities</param>
        /// <param name="rankingAbilities">RankingAbilities</param>
        public WorldAbilityMaster(
            int id,
            string name,
            string description,
            int imageId,
            int rarity,
            int? eventId,
            global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.AbilityIndexedValue> abilities,
            global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.RankingEventRankingAbilityReward> rankingAbilities)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.ImageId = imageId;
            this.Rarity = rarity;
            this.EventId = eventId;
            // A null sequence leaves the array null; otherwise the array holds DeepClone results
            // of each element, materialized immediately by ToArray.
            if (abilities != null) this.Abilities = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.Select(abilities, a => a.DeepClone()));
            // RankingAbilities is filled the same way as Abilities. The rank cache is not built
            // here, only on the first GetAbilitiesFromRank call.
            if (rankingAbilities != null) this.RankingAbilities = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.Select(rankingAbilities, a => a.DeepClone()));
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="x">copy source</param>
        public WorldAbilityMaster(global::Belsavio.DataModels.WorldAbilityMaster x)
            : this(x.Id, x.Name, x.Description, x.ImageId, x.Rarity, x.EventId, x.Abilities, x.RankingAbilities)
        { }

        /// <summary>
        /// Factory for TypeRepository; the instance starts with Id, ImageId and Rarity at zero and
        /// all reference fields null.
        /// </summary>
        private static global::Belsavio.DataModels.WorldAbilityMaster New() => new global::Belsavio.DataModels.WorldAbilityMaster();

        /// <summary>
        /// Ints and the int? are boxed on return, so a null EventId comes back as a null reference
        /// and a set one comes back as a boxed int.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Name;
                case 2: return this.Description;
                case 3: return this.ImageId;
                case 4: return (int)this.Rarity;
                case 5: return (int?)this.EventId;
                case 6: return this.Abilities;
                case 7: return this.RankingAbilities;
                default: return default;
            }
        }

        /// <summary>
        /// Unboxing null into the int fields at indices 0, 3 and 4 throws NullReferenceException,
        /// and a wrong boxed type throws InvalidCastException. Index 5 accepts null, and indices
        /// outside 0 to 7 are ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; return;
                case 1: this.Name = (string)value; return;
                case 2: this.Description = (string)value; return;
                case 3: this.ImageId = (int)value; return;
                case 4: this.Rarity = (int)value; return;
                case 5: this.EventId = (int?)value; return;
                case 6: this.Abilities = (global::Belsavio.DataModels.AbilityIndexedValue[])value; return;
                case 7: this.RankingAbilities = (global::Belsavio.DataModels.RankingEventRankingAbilityReward[])value; return;
            }
        }

        /// <summary>
        /// Exposes the int Id through an explicit conversion to Identity, recomputed on every read.
        /// </summary>
        global::WelneLio.Inventories.Identity global::WelneLio.Inventories.IIdentifiable.Id => (global::WelneLio.Inventories.Identity)this.Id;

        /// <summary>
        /// The names and positions registered here must match the Get and Set switches case for
        /// case.
        /// </summary>
        static WorldAbilityMaster()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(global::Belsavio.DataModels.WorldAbilityMaster),
                new global::GeneratedCommon.Reflection.ComplexTypeInfo(
                typeof(global::Belsavio.DataModels.WorldAbilityMaster),
                new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 1),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 2),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 3),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rarity", 4),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "event_id", 5),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 6),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RankingEventRankingAbilityReward[]), "ranking_abilities", 7),
                },
                613477060,
                New, null));
        }

        /// <summary>
        /// A single empty array shared by every rank without ranking abilities and by every
        /// instance, so callers get the same instance for all such ranks.
        /// </summary>
        private static readonly global::Belsavio.DataModels.AbilityIndexedValue[] _emptyAbilities =
            new global::Belsavio.DataModels.AbilityIndexedValue[]{ };

        /// <summary>
        /// Valid ranks run from 1 to MaxEventRankCount. For example, rank 3 reads index 2, while
        /// rank 0 or 101 throws IndexOutOfRangeException.
        /// </summary>
        public global::Belsavio.DataModels.AbilityIndexedValue[] GetAbilitiesFromRank(int rank)
        {
            // The cache is built lazily on the first call, and every later call reads the cached
            // array.
            if (_cacheRankingAbilities == null) Reset();

            return _cacheRankingAbilities[rank-1];
        }

        private void Reset()
        {
            // Range is used only to produce 100 items, so each of the 100 slots starts out as the
            // shared empty array.
            _cacheRankingAbilities =
            System.Linq.Enumerable.Range(1, MaxEventRankCount)
                .Select(_ => _emptyAbilities)
                .ToArray();

            // Without RankingAbilities, every rank keeps the empty array.
            if (RankingAbilities == null) return;

            // Entries are applied in order, so where two ranges overlap, the later entry's
            // Abilities win for the shared ranks.
            foreach (var ability in RankingAbilities)
            {
                // For example, Top 1 and Bottom 3 fills indices 0 to 2. If Top is greater than
                // Bottom, no index is filled, and a Top below 1 or a Bottom above 100 throws
                // IndexOutOfRangeException.
                for (int i = ability.Top; i <= ability.Bottom; i++)
                {
                    // Every rank in the range points at the same Abilities array of the entry
                    // rather than at a copy.
                    _cacheRankingAbilities[i-1] = ability.Abilities;
                }
            }
        }
    }
}
#pragma warning restore 612, 618, 1591
