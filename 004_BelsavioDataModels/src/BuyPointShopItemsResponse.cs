/*
 * Holds the result of buying point-shop items: the bought PointShopItem, one array of
 * SyncDifference entries per inventory kind, and a nested SyncDifferences. The static constructor
 * registers a field table with TypeRepository whose indices 0–7 are the same ones
 * IRecordAccessor.Get and Set switch on. A reader built on that table can therefore create an
 * empty instance through New and fill it slot by slot. After filling, the two SetRepository
 * overloads pass a MasterRepository and a SyncRepository down to the children, and
 * ISyncDifferenceResponse.Items flattens the non-null arrays plus Sync's own items into one
 * labelled sequence.
 */
using System.Collections.Generic;
using System.Linq;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable DelegateSubtraction
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantOverridenMember
// ReSharper disable RedundantNameQualifier

namespace Belsavio.DataModels
{
  using global::GeneratedCommon;
  using global::GeneratedCommon.Dependency;
  using global::GeneratedCommon.Reflection;
  using global::GeneratedCommon.Repository;


	public class BuyPointShopItemsResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		                    /// <summary>
		                    /// _masters and _inventories only keep the last repository given to the
		                    /// matching SetRepository; nothing in this class reads them back.
		                    /// </summary>
		                    protected MasterRepository _masters;
                protected SyncRepository _inventories;
    public PointShopItem Item 
		{ 
			get; 
			set; 
		}
    public SyncDifference<ParameterIndexedValue>[] Points 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Consumable>[] Consumables 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Equipment>[] Equipments 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Enhancer>[] Enhancers 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Material>[] Materials 
		{ 
			get; 
			set; 
		}
    public SyncDifference<TreasureBox>[] TreasureBoxes 
		{ 
			get; 
			set; 
		}
    /// <summary>
    /// Nested differences whose Items are appended after this response's own arrays when
    /// ISyncDifferenceResponse.Items is enumerated.
    /// </summary>
    public SyncDifferences Sync 
		{ 
			get; 
			set; 
		}
		
		
		                /// <summary>
		                /// New uses this constructor, so a field-by-field reader starts from an
		                /// object whose properties are all null until Set assigns them.
		                /// </summary>
		                public BuyPointShopItemsResponse()
        {
        }
        
        public BuyPointShopItemsResponse(
		PointShopItem item, 
		IEnumerable<SyncDifference<ParameterIndexedValue>> points, 
		IEnumerable<SyncDifference<Consumable>> consumables, 
		IEnumerable<SyncDifference<Equipment>> equipments, 
		IEnumerable<SyncDifference<Enhancer>> enhancers, 
		IEnumerable<SyncDifference<Material>> materials, 
		IEnumerable<SyncDifference<TreasureBox>> treasureBoxes, 
		SyncDifferences sync)
        {
            // Each non-null argument is stored as its DeepClone result, element by element for
            // sequences, which are then turned into arrays. A null argument leaves its property
            // null, while an empty sequence gives an empty array that Items still yields.
            if(item != null)
                Item = item.DeepClone();
            if(points != null)
                Points = points.Select(a => a.DeepClone()).ToArray();
            if(consumables != null)
                Consumables = consumables.Select(a => a.DeepClone()).ToArray();
            if(equipments != null)
                Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if(enhancers != null)
                Enhancers = enhancers.Select(a => a.DeepClone()).ToArray();
            if(materials != null)
                Materials = materials.Select(a => a.DeepClone()).ToArray();
            if(treasureBoxes != null)
                TreasureBoxes = treasureBoxes.Select(a => a.DeepClone()).ToArray();
            if(sync != null)
                Sync = sync.DeepClone();
        }
        
        /// <summary>
        /// Delegates to the field constructor, so the same DeepClone and null rules apply; a null x
        /// throws NullReferenceException when its properties are read.
        /// </summary>
        public BuyPointShopItemsResponse(
		BuyPointShopItemsResponse x)
            :this(x.Item
            , x.Points
            , x.Consumables
            , x.Equipments
            , x.Enhancers
            , x.Materials
            , x.TreasureBoxes
            , x.Sync)
        {
        }
        
        static BuyPointShopItemsResponse()
        {
            // The index in each RecordFieldInfo must equal the case label for that property in Get
            // and Set. Reordering one without the other sends values to the wrong property or
            // makes the cast in Set fail. The snake_case names registered here differ from the
            // labels Items uses.
            TypeRepository.Register(
                typeof(BuyPointShopItemsResponse),
                new ComplexTypeInfo(
					typeof(BuyPointShopItemsResponse), 
                    new RecordFieldInfo[]
                    {
						                        new RecordFieldInfo(typeof(PointShopItem), "item", 0),
						new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 1),
						new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 2),
						new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 3),
						new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 4),
						new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 5),
						new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 6),
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 7)
                    }.ToList(),
					1256002638,
					New,
					null));
        }
        
        /// <summary>
        /// Factory passed to ComplexTypeInfo; it returns an empty instance for Set to fill.
        /// </summary>
        private static BuyPointShopItemsResponse New()
        {
            return new BuyPointShopItemsResponse();
        }

        /// <summary>
        /// Returns the property for indices 0–7 and null for any other index, so an unknown index
        /// looks the same as an unset property.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Item;
                case 1:
                    return Points;
                case 2:
                    return Consumables;
                case 3:
                    return Equipments;
                case 4:
                    return Enhancers;
                case 5:
                    return Materials;
                case 6:
                    return TreasureBoxes;
                case 7:
                    return Sync;

                default:
                    return null;
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if value has the wrong type, a null value clears
        /// the property, and an index outside 0–7 is silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    Item = (PointShopItem)value;
                    break;
                case 1:
                    Points = (SyncDifference<ParameterIndexedValue>[])value;
                    break;
                case 2:
                    Consumables = (SyncDifference<Consumable>[])value;
                    break;
                case 3:
                    Equipments = (SyncDifference<Equipment>[])value;
                    break;
                case 4:
                    Enhancers = (SyncDifference<Enhancer>[])value;
                    break;
                case 5:
                    Materials = (SyncDifference<Material>[])value;
                    break;
                case 6:
                    TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                    break;
                case 7:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }

		/// <summary>
		/// Only children that are non-null at this moment receive the repository, so this must run
		/// after the properties are filled. Points is never passed it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			                        _masters = repository; 
			
									
			if(Item != null)
				Item.SetRepository(repository);
									

			if(Consumables != null)
				Consumables.SetRepository(repository);
									

			if(Equipments != null)
				Equipments.SetRepository(repository);
									

			if(Enhancers != null)
				Enhancers.SetRepository(repository);
									

			if(Materials != null)
				Materials.SetRepository(repository);
									

			if(TreasureBoxes != null)
				TreasureBoxes.SetRepository(repository);
									

			if(Sync != null)
				Sync.SetRepository(repository);
									
		}

		/// <summary>
		/// Forwards only to Item, Equipments, Enhancers and Sync; Points, Consumables, Materials
		/// and TreasureBoxes are not given the SyncRepository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			                                    _inventories = repository;
			
									
			if(Item != null)
				Item.SetRepository(repository);
									

			if(Equipments != null)
				Equipments.SetRepository(repository);
									

			if(Enhancers != null)
				Enhancers.SetRepository(repository);
									

			if(Sync != null)
				Sync.SetRepository(repository);
									
		}

		/// <summary>
		/// Iterator: nothing runs until enumeration, so the result reflects property values at that
		/// time. The order is Points, Consumables, Equipments, Enhancers, Materials, TreasureBoxes,
		/// then Sync's entries. For example, with only Equipments set and a Sync holding two items,
		/// three entries come out.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if(Points != null)
					yield return new SyncDifferenceItem("Points", Points);
				if(Consumables != null)
					yield return new SyncDifferenceItem("Consumables", Consumables);
				if(Equipments != null)
					yield return new SyncDifferenceItem("Equipments", Equipments);
				if(Enhancers != null)
					yield return new SyncDifferenceItem("Enhancers", Enhancers);
				if(Materials != null)
					yield return new SyncDifferenceItem("Materials", Materials);
				if(TreasureBoxes != null)
					yield return new SyncDifferenceItem("TreasureBoxes", TreasureBoxes);
				// Sync's entries are passed through as they are rather than wrapped, so the caller
				// sees one flat sequence.
				if (Sync != null)
					foreach (var value in ((ISyncDifferenceResponse)Sync).Items)
						yield return value;
			}
		}
    }
}
