/*
 * Holds the sync differences returned for a review application: six typed arrays of per-kind
 * differences plus a nested SyncDifferences block. A static constructor registers the seven fields
 * with TypeRepository under indices 0 to 6, and IRecordAccessor.Get and Set read and write the
 * same fields by those indices. After construction, the two SetRepository implementations store
 * the repository and pass it on to the non-null members that take it. Items then presents each
 * non-null array as a named entry and appends the entries of Sync, so callers can walk all
 * differences in one sequence.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class ReviewApplicationResponse
    {
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        public SyncDifference<Consumable>[] Consumables { get; set; }
        public SyncDifference<Equipment>[] Equipments { get; set; }
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        public SyncDifference<Material>[] Materials { get; set; }
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        public SyncDifferences Sync { get; set; }
    }
    public partial class ReviewApplicationResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Assigned only in the MasterRepository SetRepository below.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Assigned only in the SyncRepository SetRepository below.
        /// </summary>
        protected SyncRepository _inventories;

        public ReviewApplicationResponse()
        {
        }

        /// <summary>
        /// Each non-null sequence is copied element by element with DeepClone into a new array, so
        /// the response does not share its entries with the caller's collections. A null argument
        /// leaves the matching property null rather than an empty array.
        /// </summary>
        public ReviewApplicationResponse(IEnumerable<SyncDifference<ParameterIndexedValue>> points, IEnumerable<SyncDifference<Consumable>> consumables, IEnumerable<SyncDifference<Equipment>> equipments, IEnumerable<SyncDifference<Enhancer>> enhancers, IEnumerable<SyncDifference<Material>> materials, IEnumerable<SyncDifference<TreasureBox>> treasureBoxes, SyncDifferences sync)
        {
            if (points != null) Points = points.Select(a => a.DeepClone()).ToArray();
            if (consumables != null) Consumables = consumables.Select(a => a.DeepClone()).ToArray();
            if (equipments != null) Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if (enhancers != null) Enhancers = enhancers.Select(a => a.DeepClone()).ToArray();
            if (materials != null) Materials = materials.Select(a => a.DeepClone()).ToArray();
            if (treasureBoxes != null) TreasureBoxes = treasureBoxes.Select(a => a.DeepClone()).ToArray();
            if (sync != null) Sync = sync.DeepClone();
        }

        /// <summary>
        /// Routes through the main constructor, so the copy gets DeepClone copies of every entry,
        /// and a null array or Sync in the source stays null in the copy.
        /// </summary>
        public ReviewApplicationResponse(ReviewApplicationResponse x) : this(x.Points, x.Consumables, x.Equipments, x.Enhancers, x.Materials, x.TreasureBoxes, x.Sync)
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so the field table exists before any record
        /// access. The index given to each RecordFieldInfo is the number Get and Set switch on, so
        /// changing one without the other sends values to the wrong property.
        /// </summary>
        static ReviewApplicationResponse()
        {
            TypeRepository.Register(typeof(ReviewApplicationResponse), new ComplexTypeInfo(
                typeof(ReviewApplicationResponse), new[] {
                new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 0),
                new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 1),
                new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 2),
                new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 3),
                new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 4),
                new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 5),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 6)
                }, 734888480, New, null));
        }

        /// <summary>
        /// Passed to the type info as a delegate that creates an empty instance with every property
        /// null.
        /// </summary>
        private static ReviewApplicationResponse New() => new ReviewApplicationResponse();

        /// <summary>
        /// An index outside 0 to 6 returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Points;
                case 1:
                    return Consumables;
                case 2:
                    return Equipments;
                case 3:
                    return Enhancers;
                case 4:
                    return Materials;
                case 5:
                    return TreasureBoxes;
                case 6:
                    return Sync;
                default:
                    return default;
            }
        }

        /// <summary>
        /// Each cast must match the field's array type, otherwise it throws InvalidCastException. A
        /// null value clears the field, and an index outside 0 to 6 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Points = (SyncDifference<ParameterIndexedValue>[])value;
                    break;
                case 1:
                    Consumables = (SyncDifference<Consumable>[])value;
                    break;
                case 2:
                    Equipments = (SyncDifference<Equipment>[])value;
                    break;
                case 3:
                    Enhancers = (SyncDifference<Enhancer>[])value;
                    break;
                case 4:
                    Materials = (SyncDifference<Material>[])value;
                    break;
                case 5:
                    TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                    break;
                case 6:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }
        /// <summary>
        /// Stores the repository, then passes it to five of the arrays and to Sync, each only when
        /// non-null. Points is not passed it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Consumables != null) Consumables.SetRepository(repository);
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Materials != null) Materials.SetRepository(repository);
            if (TreasureBoxes != null) TreasureBoxes.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        /// <summary>
        /// Stores the repository and passes it only to Equipments, Enhancers and Sync, each when
        /// non-null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Lazily yields entries in a fixed order, skipping null arrays; an empty array is still
        /// yielded, and each name equals its property name. Sync adds no entry of its own, and its
        /// items follow TreasureBoxes. For example, with only Points and Enhancers set and Sync
        /// holding two items, the sequence is Points, Enhancers, then those two.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Points != null) yield return new SyncDifferenceItem("Points", Points);
                if (Consumables != null) yield return new SyncDifferenceItem("Consumables", Consumables);
                if (Equipments != null) yield return new SyncDifferenceItem("Equipments", Equipments);
                if (Enhancers != null) yield return new SyncDifferenceItem("Enhancers", Enhancers);
                if (Materials != null) yield return new SyncDifferenceItem("Materials", Materials);
                if (TreasureBoxes != null) yield return new SyncDifferenceItem("TreasureBoxes", TreasureBoxes);
                if (Sync != null) foreach (var x in ((ISyncDifferenceResponse)Sync).Items) yield return x;
            }
        }
    }
}
