/*
 * Holds the result of activating a collaboration code as an eight-field record: a login bonus, six
 * arrays of sync differences and a nested SyncDifferences. A static constructor registers the
 * field names and indices with TypeRepository along with a parameterless factory. Get and Set in
 * IRecordAccessor read and write the fields by those same indices. The two SetRepository
 * implementations store a repository and pass it to the non-null fields. Items flattens the
 * non-null difference arrays and the nested Sync items into one sequence.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ActivateCollaborationCodeResponse : IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        
        public AcquiredLoginBonus AcquiredLoginBonus { get; set; }
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        public SyncDifference<Consumable>[] Consumables { get; set; }
        public SyncDifference<Equipment>[] Equipments { get; set; }
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        public SyncDifference<Material>[] Materials { get; set; }
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        public SyncDifferences Sync { get; set; }
        
        /// <summary>
        /// Leaves every property null. New hands this constructor to TypeRepository as the factory,
        /// so the record can be filled later through IRecordAccessor.Set.
        /// </summary>
        public ActivateCollaborationCodeResponse()
        {
        }
        
        /// <summary>
        /// A null argument leaves its property null, and an empty sequence becomes an empty array.
        /// Each element passes through DeepClone, and ToArray materializes the result, so a lazy
        /// sequence is enumerated once here.
        /// </summary>
        public ActivateCollaborationCodeResponse(AcquiredLoginBonus acquiredLoginBonus, IEnumerable<SyncDifference<ParameterIndexedValue>> points, IEnumerable<SyncDifference<Consumable>> consumables, IEnumerable<SyncDifference<Equipment>> equipments, IEnumerable<SyncDifference<Enhancer>> enhancers, IEnumerable<SyncDifference<Material>> materials, IEnumerable<SyncDifference<TreasureBox>> treasureBoxes, SyncDifferences sync)
        {
            if (acquiredLoginBonus != null) AcquiredLoginBonus = acquiredLoginBonus.DeepClone();
            if (points != null) Points = points.Select(a => a.DeepClone()).ToArray();
            if (consumables != null) Consumables = consumables.Select(a => a.DeepClone()).ToArray();
            if (equipments != null) Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if (enhancers != null) Enhancers = enhancers.Select(a => a.DeepClone()).ToArray();
            if (materials != null) Materials = materials.Select(a => a.DeepClone()).ToArray();
            if (treasureBoxes != null) TreasureBoxes = treasureBoxes.Select(a => a.DeepClone()).ToArray();
            if (sync != null) Sync = sync.DeepClone();
        }
        
        /// <summary>
        /// Goes through the main constructor, so x's values take the same DeepClone path. A null x
        /// throws NullReferenceException when its properties are read.
        /// </summary>
        public ActivateCollaborationCodeResponse(ActivateCollaborationCodeResponse x) : this(x.AcquiredLoginBonus, x.Points, x.Consumables, x.Equipments, x.Enhancers, x.Materials, x.TreasureBoxes, x.Sync)
        {
        }

        /// <summary>
        /// Runs once before the type is first used, so the registration exists before any record is
        /// built or accessed by index.
        /// </summary>
        static ActivateCollaborationCodeResponse()
        {
            // Each RecordFieldInfo index must match the case numbers in Get and Set; for example,
            // index 6 is treasure_boxes and maps to TreasureBoxes in both switches.
            TypeRepository.Register(typeof(ActivateCollaborationCodeResponse), new ComplexTypeInfo(typeof(ActivateCollaborationCodeResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(AcquiredLoginBonus), @"acquired_login_bonus", 0),
                new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), @"points", 1),
                new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), @"consumables", 2),
                new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), @"equipments", 3),
                new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), @"enhancers", 4),
                new RecordFieldInfo(typeof(SyncDifference<Material>[]), @"materials", 5),
                new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), @"treasure_boxes", 6),
                new RecordFieldInfo(typeof(SyncDifferences), @"sync", 7)
            }, 2142868839, New));
        }
        
        private static ActivateCollaborationCodeResponse New() => new ActivateCollaborationCodeResponse();

        /// <summary>
        /// Indices outside 0 to 7 fall through to return null, which a caller cannot tell apart
        /// from a field that is null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AcquiredLoginBonus;
                case 1: return Points;
                case 2: return Consumables;
                case 3: return Equipments;
                case 4: return Enhancers;
                case 5: return Materials;
                case 6: return TreasureBoxes;
                case 7: return Sync;
            }
            return null;
        }

        /// <summary>
        /// Unknown indices are ignored. A value of the wrong type throws InvalidCastException, and
        /// null is accepted and clears the field.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: AcquiredLoginBonus = (AcquiredLoginBonus)value; break;
                case 1: Points = (SyncDifference<ParameterIndexedValue>[])value; break;
                case 2: Consumables = (SyncDifference<Consumable>[])value; break;
                case 3: Equipments = (SyncDifference<Equipment>[])value; break;
                case 4: Enhancers = (SyncDifference<Enhancer>[])value; break;
                case 5: Materials = (SyncDifference<Material>[])value; break;
                case 6: TreasureBoxes = (SyncDifference<TreasureBox>[])value; break;
                case 7: Sync = (SyncDifferences)value; break;
            }
        }
        
        /// <summary>
        /// Null fields are skipped, so a field assigned after this call does not receive the
        /// repository unless the call is repeated.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (AcquiredLoginBonus != null) AcquiredLoginBonus.SetRepository(repository);
            if (Consumables != null) Consumables.SetRepository(repository);
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Materials != null) Materials.SetRepository(repository);
            if (TreasureBoxes != null) TreasureBoxes.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        
        /// <summary>
        /// Forwards only to Equipments, Enhancers and Sync, and leaves the other fields untouched.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Evaluated lazily, so fields are checked during enumeration, not when the property is
        /// read. An empty array is still yielded because only null is skipped, and Sync's items
        /// come after the six arrays.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Points != null) yield return new SyncDifferenceItem(@"Points", Points);
                if (Consumables != null) yield return new SyncDifferenceItem(@"Consumables", Consumables);
                if (Equipments != null) yield return new SyncDifferenceItem(@"Equipments", Equipments);
                if (Enhancers != null) yield return new SyncDifferenceItem(@"Enhancers", Enhancers);
                if (Materials != null) yield return new SyncDifferenceItem(@"Materials", Materials);
                if (TreasureBoxes != null) yield return new SyncDifferenceItem(@"TreasureBoxes", TreasureBoxes);
                if (Sync != null) foreach (var a in ((ISyncDifferenceResponse)Sync).Items) yield return a;
            }
        }
    }
}
