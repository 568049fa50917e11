/* region AutoGen */
#pragma warning disable
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using Reflection = GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    /// <summary>
    /// A value type whose interface calls act on a boxed copy, so Set changes only that box. Auto
    /// layout lets the runtime order the seven properties freely, since access goes by index.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct ReviewApplicationResponse
        : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Index 0; unlike the other arrays it never receives a repository in either SetRepository
        /// method.
        /// </summary>
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }

        public SyncDifference<Consumable>[] Consumables { get; set; }

        public SyncDifference<Equipment>[] Equipments { get; set; }

        public SyncDifference<Enhancer>[] Enhancers { get; set; }

        public SyncDifference<Material>[] Materials { get; set; }

        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }

        /// <summary>
        /// Index 6, the last field; it is serialized as "sync" and its own difference items follow
        /// the six arrays in Items.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        public ReviewApplicationResponse( SyncDifference<ParameterIndexedValue>[] points, SyncDifference<Consumable>[] consumables, SyncDifference<Equipment>[] equipments, SyncDifference<Enhancer>[] enhancers, SyncDifference<Material>[] materials, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifferences sync )
        {
            Points = points;
            Consumables = consumables;
            Equipments = equipments;
            Enhancers = enhancers;
            Materials = materials;
            TreasureBoxes = treasureBoxes;
            Sync = sync;
        }

        static ReviewApplicationResponse()
        {
            // Runs once, before first use, and records seven fields with indices 0 to 6 that must
            // match the cases in Get and Set. Wire names use underscores where the property names
            // do not, e.g. TreasureBoxes becomes "treasure_boxes". The factory gives an instance
            // with every property null.
            TypeRepository.Register(
                typeof( ReviewApplicationResponse ),
                new ComplexTypeInfo(
                    typeof( ReviewApplicationResponse ),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo( typeof( SyncDifference<ParameterIndexedValue>[] ), "points", 0, false ),
                        new RecordFieldInfo( typeof( SyncDifference<Consumable>[] ), "consumables", 1, false ),
                        new RecordFieldInfo( typeof( SyncDifference<Equipment>[] ), "equipments", 2, false ),
                        new RecordFieldInfo( typeof( SyncDifference<Enhancer>[] ), "enhancers", 3, false ),
                        new RecordFieldInfo( typeof( SyncDifference<Material>[] ), "materials", 4, false ),
                        new RecordFieldInfo( typeof( SyncDifference<TreasureBox>[] ), "treasure_boxes", 5, false ),
                        new RecordFieldInfo( typeof( SyncDifferences ), "sync", 6, false ),
                    },
                    -1028599358,
                    () => default( ReviewApplicationResponse )
                )
            );
        }

        /// <summary>
        /// Returns the array or Sync boxed as object; an index outside 0 to 6 returns null.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Points;
                case 1: return Consumables;
                case 2: return Equipments;
                case 3: return Enhancers;
                case 4: return Materials;
                case 5: return TreasureBoxes;
                case 6: return Sync;
                default: return default;
            }
        }

        /// <summary>
        /// No field holds a number, so all seven cases and any other index fall through to a
        /// default Number.
        /// </summary>
        Serialization::Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                default: return default;
            }
        }

        /// <summary>
        /// Each case casts to the exact array type, so a mismatched value throws
        /// InvalidCastException; an index outside 0 to 6 matches no case and is ignored.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0:
                    Points = (SyncDifference<ParameterIndexedValue>[])value;
                    return;
                case 1:
                    Consumables = (SyncDifference<Consumable>[])value;
                    return;
                case 2:
                    Equipments = (SyncDifference<Equipment>[])value;
                    return;
                case 3:
                    Enhancers = (SyncDifference<Enhancer>[])value;
                    return;
                case 4:
                    Materials = (SyncDifference<Material>[])value;
                    return;
                case 5:
                    TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                    return;
                case 6:
                    Sync = (SyncDifferences)value;
                    return;
            }
        }

        /// <summary>
        /// Lists all seven indices but stores nothing, consistent with GetNumber.
        /// </summary>
        void IRecordNumberAccessor.SetNumber( int index, Serialization::Number value )
        {
            switch ( index )
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    break;
            }
        }

        /// <summary>
        /// Only Equipments, Enhancers and Sync receive the sync repository; Points, Consumables,
        /// Materials and TreasureBoxes are not given it. Null arrays are skipped, while each
        /// non-null array is passed whole to SetRepository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            if ( Equipments != null ) Equipments.SetRepository( repository );
            if ( Enhancers != null ) Enhancers.SetRepository( repository );
            if ( Sync != null ) ( (object)Sync ).SetRepository( repository );
        }

        /// <summary>
        /// Every field except Points receives the master repository, so Equipments and Enhancers
        /// end up holding both kinds. For example, a response with only Materials and Sync set
        /// passes the repository to exactly those two.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            if ( Consumables != null ) Consumables.SetRepository( repository );
            if ( Equipments != null ) Equipments.SetRepository( repository );
            if ( Enhancers != null ) Enhancers.SetRepository( repository );
            if ( Materials != null ) Materials.SetRepository( repository );
            if ( TreasureBoxes != null ) TreasureBoxes.SetRepository( repository );
            if ( Sync != null ) ( (object)Sync ).SetRepository( repository );
        }

        /// <summary>
        /// Walks the six arrays in field order and then appends Sync's items, each named after its
        /// property. A null array is skipped but an empty one is still yielded: with Consumables
        /// empty, Materials null and the rest null, the sequence holds one "Consumables" item. A
        /// default instance gives nothing.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if ( Points != null ) yield return new SyncDifferenceItem( nameof( Points ), Points );
                if ( Consumables != null ) yield return new SyncDifferenceItem( nameof( Consumables ), Consumables );
                if ( Equipments != null ) yield return new SyncDifferenceItem( nameof( Equipments ), Equipments );
                if ( Enhancers != null ) yield return new SyncDifferenceItem( nameof( Enhancers ), Enhancers );
                if ( Materials != null ) yield return new SyncDifferenceItem( nameof( Materials ), Materials );
                if ( TreasureBoxes != null ) yield return new SyncDifferenceItem( nameof( TreasureBoxes ), TreasureBoxes );
                if ( Sync != null ) foreach ( var i in Sync.GetSyncDifferenceItems() ) yield return i;
            }
        }
    }
}
#pragma warning restore
/* endregion */
