/*
 * Holds the result of a single shop purchase, with each inventory kind as one SyncDifference
 * rather than an array and no nested sync object. The static constructor registers fields 0–5 with
 * TypeRepository, matching the case labels in IRecordAccessor.Get and Set, and New supplies the
 * empty instance a reader fills by index. The SetRepository overloads then pass repositories to
 * whichever children are non-null at that moment, so they must run after filling.
 * ISyncDifferenceResponse.Items yields one labelled entry for each non-null property.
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


	public class BuyShopItemResponse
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
    public SyncDifference<ParameterIndexedValue> Points 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Consumable> Consumables 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Equipment> Equipments 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Enhancer> Enhancers 
		{ 
			get; 
			set; 
		}
    public SyncDifference<Material> Materials 
		{ 
			get; 
			set; 
		}
    public SyncDifference<TreasureBox> TreasureBoxes 
		{ 
			get; 
			set; 
		}
		
		
		                public BuyShopItemResponse()
        {
        }
        
        /// <summary>
        /// Each non-null argument is stored as its DeepClone result. A null argument leaves the
        /// property null, and Items then skips it.
        /// </summary>
        public BuyShopItemResponse(
		SyncDifference<ParameterIndexedValue> points, 
		SyncDifference<Consumable> consumables, 
		SyncDifference<Equipment> equipments, 
		SyncDifference<Enhancer> enhancers, 
		SyncDifference<Material> materials, 
		SyncDifference<TreasureBox> treasureBoxes)
        {
            if(points != null)
                Points = points.DeepClone();
            if(consumables != null)
                Consumables = consumables.DeepClone();
            if(equipments != null)
                Equipments = equipments.DeepClone();
            if(enhancers != null)
                Enhancers = enhancers.DeepClone();
            if(materials != null)
                Materials = materials.DeepClone();
            if(treasureBoxes != null)
                TreasureBoxes = treasureBoxes.DeepClone();
        }
        
        /// <summary>
        /// Delegates to the field constructor, so the same DeepClone and null rules apply; a null x
        /// throws NullReferenceException.
        /// </summary>
        public BuyShopItemResponse(
		BuyShopItemResponse x)
            :this(x.Points
            , x.Consumables
            , x.Equipments
            , x.Enhancers
            , x.Materials
            , x.TreasureBoxes)
        {
        }
        
        static BuyShopItemResponse()
        {
            // Each index must equal the case label for that property in Get and Set, or values go
            // to the wrong property or the cast in Set fails.
            TypeRepository.Register(
                typeof(BuyShopItemResponse),
                new ComplexTypeInfo(
					typeof(BuyShopItemResponse), 
                    new RecordFieldInfo[]
                    {
						                        new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>), "points", 0),
						new RecordFieldInfo(typeof(SyncDifference<Consumable>), "consumables", 1),
						new RecordFieldInfo(typeof(SyncDifference<Equipment>), "equipments", 2),
						new RecordFieldInfo(typeof(SyncDifference<Enhancer>), "enhancers", 3),
						new RecordFieldInfo(typeof(SyncDifference<Material>), "materials", 4),
						new RecordFieldInfo(typeof(SyncDifference<TreasureBox>), "treasure_boxes", 5)
                    }.ToList(),
					576470252,
					New,
					null));
        }
        
        /// <summary>
        /// Factory passed to ComplexTypeInfo; it returns an instance with every property null.
        /// </summary>
        private static BuyShopItemResponse New()
        {
            return new BuyShopItemResponse();
        }

        /// <summary>
        /// An unknown index returns null, the same as an unset property.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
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

                default:
                    return null;
            }
        }
        /// <summary>
        /// A wrongly typed value throws InvalidCastException, null clears the property, and an
        /// index outside 0–5 is silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    Points = (SyncDifference<ParameterIndexedValue>)value;
                    break;
                case 1:
                    Consumables = (SyncDifference<Consumable>)value;
                    break;
                case 2:
                    Equipments = (SyncDifference<Equipment>)value;
                    break;
                case 3:
                    Enhancers = (SyncDifference<Enhancer>)value;
                    break;
                case 4:
                    Materials = (SyncDifference<Material>)value;
                    break;
                case 5:
                    TreasureBoxes = (SyncDifference<TreasureBox>)value;
                    break;
            }
        }

		/// <summary>
		/// Consumables, Equipments, Enhancers, Materials and TreasureBoxes receive the repository
		/// when non-null; Points does not. Children assigned later through Set miss it unless this
		/// is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			                        _masters = repository; 
			
									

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
										
		}

		/// <summary>
		/// Only Equipments and Enhancers receive the SyncRepository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			                                    _inventories = repository;
			
									

			if(Equipments != null)
				Equipments.SetRepository(repository);
									

			if(Enhancers != null)
				Enhancers.SetRepository(repository);
										
		}

		/// <summary>
		/// Lazy iterator with a fixed order and at most six entries, one per non-null property. For
		/// example, with only Points and Materials set, enumeration yields the "Points" entry and
		/// then the "Materials" entry.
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
			}
		}
    }
}
