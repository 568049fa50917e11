/*
 * Defines two response types whose members are SyncData collections: one with fifteen members and
 * one with a single member. Each type's static constructor registers a field list. The snake_case
 * names and indices in that list line up with the switch cases in the type's IRecordAccessor Get
 * and Set, and the list is registered together with the parameterless New factory. The value and
 * copy constructors store DeepClone results for non-null arguments and leave null ones unset.
 * ISyncDataResponse.Items lists the non-null members by property name, and the two SetRepository
 * methods keep the repository and pass it on to a subset of the members.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels{
	/// <summary>
	/// Every member may be null, meaning that category is absent from this response; Items and both
	/// SetRepository methods check for null before touching a member.
	/// </summary>
	public class SynchronizeJobCompletionResponse : 
			IDependent<MasterRepository>,
			IDependent<SyncRepository>,
			ISyncDataResponse,
			IRecordAccessor
	{
		/// <summary>
		/// Set only through the explicit IDependent&lt;MasterRepository&gt;.SetRepository; stays
		/// null until that is called.
		/// </summary>
		protected MasterRepository _masters;
		/// <summary>
		/// Set only through the explicit IDependent&lt;SyncRepository&gt;.SetRepository.
		/// </summary>
		protected SyncRepository _inventories;
		public SyncData<Position> CityPosition{ get; set; }
		public SyncData<Job> Jobs{ get; set; }
		/// <summary>
		/// Internal, unlike its neighbours, so outside this assembly it is reachable only through
		/// IRecordAccessor index 2 or through Items under the name "Soldiers".
		/// </summary>
		internal SyncData<Soldier> Soldiers{ get; set; }
		public SyncData<Soldier> WoundedSoldiers{ get; set; }
		public SyncData<Soldier> LightModeWoundedSoldiers{ get; set; }
		public SyncData<Valiant> Valiants{ get; set; }
		public SyncData<Consumable> Consumables{ get; set; }
		public SyncData<Material> Materials{ get; set; }
		public SyncData<Enhancer> Enhancers{ get; set; }
		public SyncData<TreasureBox> TreasureBoxes{ get; set; }
		public SyncData<ParameterIndexedValue> Points{ get; set; }
		public SyncData<MainQuest> MainQuest{ get; set; }
		public SyncData<FirstSituationInfo> FirstSituationInfo{ get; set; }
		public SyncData<Reinforcement> Reinforcements{ get; set; }
		public SyncData<RallyAttackInfo> RallyAttacks{ get; set; }
		
		public SynchronizeJobCompletionResponse()
		{
		}
		
		/// <summary>
		/// Each non-null argument is stored as its DeepClone result rather than as the argument
		/// itself; a null argument leaves the property null.
		/// </summary>
		public SynchronizeJobCompletionResponse(
				SyncData<Position> cityPosition,
				SyncData<Job> jobs,
				SyncData<Soldier> soldiers,
				SyncData<Soldier> woundedSoldiers,
				SyncData<Soldier> lightModeWoundedSoldiers,
				SyncData<Valiant> valiants,
				SyncData<Consumable> consumables,
				SyncData<Material> materials,
				SyncData<Enhancer> enhancers,
				SyncData<TreasureBox> treasureBoxes,
				SyncData<ParameterIndexedValue> points,
				SyncData<MainQuest> mainQuest,
				SyncData<FirstSituationInfo> firstSituationInfo,
				SyncData<Reinforcement> reinforcements,
				SyncData<RallyAttackInfo> rallyAttacks)
		{
			if(cityPosition != null)
				CityPosition = cityPosition.DeepClone();
			if(jobs != null)
				Jobs = jobs.DeepClone();
			if(soldiers != null)
				Soldiers = soldiers.DeepClone();
			if(woundedSoldiers != null)
				WoundedSoldiers = woundedSoldiers.DeepClone();
			if(lightModeWoundedSoldiers != null)
				LightModeWoundedSoldiers = lightModeWoundedSoldiers.DeepClone();
			if(valiants != null)
				Valiants = valiants.DeepClone();
			if(consumables != null)
				Consumables = consumables.DeepClone();
			if(materials != null)
				Materials = materials.DeepClone();
			if(enhancers != null)
				Enhancers = enhancers.DeepClone();
			if(treasureBoxes != null)
				TreasureBoxes = treasureBoxes.DeepClone();
			if(points != null)
				Points = points.DeepClone();
			if(mainQuest != null)
				MainQuest = mainQuest.DeepClone();
			if(firstSituationInfo != null)
				FirstSituationInfo = firstSituationInfo.DeepClone();
			if(reinforcements != null)
				Reinforcements = reinforcements.DeepClone();
			if(rallyAttacks != null)
				RallyAttacks = rallyAttacks.DeepClone();
		}
		
		/// <summary>
		/// x must not be null, because reading x.CityPosition would throw NullReferenceException;
		/// the internal Soldiers member is carried over like the rest.
		/// </summary>
		public SynchronizeJobCompletionResponse(SynchronizeJobCompletionResponse x) :
				this(x.CityPosition, x.Jobs, x.Soldiers, x.WoundedSoldiers, x.LightModeWoundedSoldiers, x.Valiants, x.Consumables, x.Materials, x.Enhancers, x.TreasureBoxes, x.Points, x.MainQuest, x.FirstSituationInfo, x.Reinforcements, x.RallyAttacks)
		{
		}
		
		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, so the
		/// type is registered before any object of it exists.
		/// </summary>
		static SynchronizeJobCompletionResponse()
		{
			// Indices 0 to 14 follow the property order and are the same numbers Get and Set
			// switch on, so adding or reordering a member means changing this array and both
			// switches together.
			TypeRepository.Register(typeof(SynchronizeJobCompletionResponse), new ComplexTypeInfo(typeof(SynchronizeJobCompletionResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncData<Position>), "city_position", 0), new RecordFieldInfo(typeof(SyncData<Job>), "jobs", 1), new RecordFieldInfo(typeof(SyncData<Soldier>), "soldiers", 2), new RecordFieldInfo(typeof(SyncData<Soldier>), "wounded_soldiers", 3), new RecordFieldInfo(typeof(SyncData<Soldier>), "light_mode_wounded_soldiers", 4), new RecordFieldInfo(typeof(SyncData<Valiant>), "valiants", 5), new RecordFieldInfo(typeof(SyncData<Consumable>), "consumables", 6), new RecordFieldInfo(typeof(SyncData<Material>), "materials", 7), new RecordFieldInfo(typeof(SyncData<Enhancer>), "enhancers", 8), new RecordFieldInfo(typeof(SyncData<TreasureBox>), "treasure_boxes", 9), new RecordFieldInfo(typeof(SyncData<ParameterIndexedValue>), "points", 10), new RecordFieldInfo(typeof(SyncData<MainQuest>), "main_quest", 11), new RecordFieldInfo(typeof(SyncData<FirstSituationInfo>), "first_situation_info", 12), new RecordFieldInfo(typeof(SyncData<Reinforcement>), "reinforcements", 13), new RecordFieldInfo(typeof(SyncData<RallyAttackInfo>), "rally_attacks", 14) }, 1750254285, New, null));
		}
		
		/// <summary>
		/// Parameterless factory passed to the registration; it yields an instance with every
		/// member null, which IRecordAccessor.Set can then fill.
		/// </summary>
		private static SynchronizeJobCompletionResponse New()
		{
			return new SynchronizeJobCompletionResponse();
		}
		
		/// <summary>
		/// Returns null both for an index outside 0 to 14 and for an unset member, so the result
		/// alone cannot tell the two apart.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return CityPosition;
				case 1: return Jobs;
				case 2: return Soldiers;
				case 3: return WoundedSoldiers;
				case 4: return LightModeWoundedSoldiers;
				case 5: return Valiants;
				case 6: return Consumables;
				case 7: return Materials;
				case 8: return Enhancers;
				case 9: return TreasureBoxes;
				case 10: return Points;
				case 11: return MainQuest;
				case 12: return FirstSituationInfo;
				case 13: return Reinforcements;
				case 14: return RallyAttacks;
				default: return null;
			}
		}
		
		/// <summary>
		/// Casts to the member's exact SyncData type, so a value of another type throws
		/// InvalidCastException, while null clears the member; an index outside 0 to 14 is ignored
		/// without error.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: CityPosition = (SyncData<Position>)value; break;
				case 1: Jobs = (SyncData<Job>)value; break;
				case 2: Soldiers = (SyncData<Soldier>)value; break;
				case 3: WoundedSoldiers = (SyncData<Soldier>)value; break;
				case 4: LightModeWoundedSoldiers = (SyncData<Soldier>)value; break;
				case 5: Valiants = (SyncData<Valiant>)value; break;
				case 6: Consumables = (SyncData<Consumable>)value; break;
				case 7: Materials = (SyncData<Material>)value; break;
				case 8: Enhancers = (SyncData<Enhancer>)value; break;
				case 9: TreasureBoxes = (SyncData<TreasureBox>)value; break;
				case 10: Points = (SyncData<ParameterIndexedValue>)value; break;
				case 11: MainQuest = (SyncData<MainQuest>)value; break;
				case 12: FirstSituationInfo = (SyncData<FirstSituationInfo>)value; break;
				case 13: Reinforcements = (SyncData<Reinforcement>)value; break;
				case 14: RallyAttacks = (SyncData<RallyAttackInfo>)value; break;
			}
		}
		
		/// <summary>
		/// An iterator, so nothing is read until enumeration starts, and changes made after
		/// fetching the sequence still show up. Order matches the registration order; for example,
		/// with only Points and Jobs set it yields Jobs, then Points.
		/// </summary>
		IEnumerable<SyncDataItem> ISyncDataResponse.Items
		{
			get
			{
				if(CityPosition != null)
					yield return new SyncDataItem("CityPosition", CityPosition);
				if(Jobs != null)
					yield return new SyncDataItem("Jobs", Jobs);
				if(Soldiers != null)
					yield return new SyncDataItem("Soldiers", Soldiers);
				if(WoundedSoldiers != null)
					yield return new SyncDataItem("WoundedSoldiers", WoundedSoldiers);
				if(LightModeWoundedSoldiers != null)
					yield return new SyncDataItem("LightModeWoundedSoldiers", LightModeWoundedSoldiers);
				if(Valiants != null)
					yield return new SyncDataItem("Valiants", Valiants);
				if(Consumables != null)
					yield return new SyncDataItem("Consumables", Consumables);
				if(Materials != null)
					yield return new SyncDataItem("Materials", Materials);
				if(Enhancers != null)
					yield return new SyncDataItem("Enhancers", Enhancers);
				if(TreasureBoxes != null)
					yield return new SyncDataItem("TreasureBoxes", TreasureBoxes);
				if(Points != null)
					yield return new SyncDataItem("Points", Points);
				if(MainQuest != null)
					yield return new SyncDataItem("MainQuest", MainQuest);
				if(FirstSituationInfo != null)
					yield return new SyncDataItem("FirstSituationInfo", FirstSituationInfo);
				if(Reinforcements != null)
					yield return new SyncDataItem("Reinforcements", Reinforcements);
				if(RallyAttacks != null)
					yield return new SyncDataItem("RallyAttacks", RallyAttacks);
			}
		}
		
		/// <summary>
		/// Stores the repository, then passes it to twelve of the fifteen members; CityPosition,
		/// Points and FirstSituationInfo are not given it. A member assigned after this call only
		/// receives the repository if the method is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(Jobs != null)
				Jobs.SetRepository(repository);
			if(Soldiers != null)
				Soldiers.SetRepository(repository);
			if(WoundedSoldiers != null)
				WoundedSoldiers.SetRepository(repository);
			if(LightModeWoundedSoldiers != null)
				LightModeWoundedSoldiers.SetRepository(repository);
			if(Valiants != null)
				Valiants.SetRepository(repository);
			if(Consumables != null)
				Consumables.SetRepository(repository);
			if(Materials != null)
				Materials.SetRepository(repository);
			if(Enhancers != null)
				Enhancers.SetRepository(repository);
			if(TreasureBoxes != null)
				TreasureBoxes.SetRepository(repository);
			if(MainQuest != null)
				MainQuest.SetRepository(repository);
			if(Reinforcements != null)
				Reinforcements.SetRepository(repository);
			if(RallyAttacks != null)
				RallyAttacks.SetRepository(repository);
		}
		
		/// <summary>
		/// Reaches nine members: besides CityPosition, Points and FirstSituationInfo, this version
		/// also skips Consumables, Materials and TreasureBoxes.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(Jobs != null)
				Jobs.SetRepository(repository);
			if(Soldiers != null)
				Soldiers.SetRepository(repository);
			if(WoundedSoldiers != null)
				WoundedSoldiers.SetRepository(repository);
			if(LightModeWoundedSoldiers != null)
				LightModeWoundedSoldiers.SetRepository(repository);
			if(Valiants != null)
				Valiants.SetRepository(repository);
			if(Enhancers != null)
				Enhancers.SetRepository(repository);
			if(MainQuest != null)
				MainQuest.SetRepository(repository);
			if(Reinforcements != null)
				Reinforcements.SetRepository(repository);
			if(RallyAttacks != null)
				RallyAttacks.SetRepository(repository);
		}
	}
	
	/// <summary>
	/// Same shape as the type above, reduced to one member, so the registration, Get, Set and Items
	/// all use only index 0.
	/// </summary>
	public class SynchronizeRecommendedLineupResponse : 
			IDependent<MasterRepository>,
			IDependent<SyncRepository>,
			ISyncDataResponse,
			IRecordAccessor
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public SyncData<RecommendedSkuItem> RecommendedSkuItems{ get; set; }
		
		public SynchronizeRecommendedLineupResponse()
		{
		}
		
		/// <summary>
		/// A null argument leaves RecommendedSkuItems null; otherwise the DeepClone result is
		/// stored.
		/// </summary>
		public SynchronizeRecommendedLineupResponse(
				SyncData<RecommendedSkuItem> recommendedSkuItems)
		{
			if(recommendedSkuItems != null)
				RecommendedSkuItems = recommendedSkuItems.DeepClone();
		}
		
		/// <summary>
		/// Throws NullReferenceException when x is null, because x.RecommendedSkuItems is read
		/// before the chained constructor runs.
		/// </summary>
		public SynchronizeRecommendedLineupResponse(SynchronizeRecommendedLineupResponse x) :
				this(x.RecommendedSkuItems)
		{
		}
		
		/// <summary>
		/// Registers before first use; "recommended_sku_items" at index 0 must match case 0 in Get
		/// and Set.
		/// </summary>
		static SynchronizeRecommendedLineupResponse()
		{
			TypeRepository.Register(typeof(SynchronizeRecommendedLineupResponse), new ComplexTypeInfo(typeof(SynchronizeRecommendedLineupResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncData<RecommendedSkuItem>), "recommended_sku_items", 0) }, 1590999385, New, null));
		}
		
		private static SynchronizeRecommendedLineupResponse New()
		{
			return new SynchronizeRecommendedLineupResponse();
		}
		
		/// <summary>
		/// Any index other than 0 gives null, as does an unset member.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return RecommendedSkuItems;
				default: return null;
			}
		}
		
		/// <summary>
		/// A value that is not a SyncData&lt;RecommendedSkuItem&gt; throws InvalidCastException;
		/// other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: RecommendedSkuItems = (SyncData<RecommendedSkuItem>)value; break;
			}
		}
		
		/// <summary>
		/// Yields at most one item, and yields none while RecommendedSkuItems is null.
		/// </summary>
		IEnumerable<SyncDataItem> ISyncDataResponse.Items
		{
			get
			{
				if(RecommendedSkuItems != null)
					yield return new SyncDataItem("RecommendedSkuItems", RecommendedSkuItems);
			}
		}
		
		/// <summary>
		/// The repository is kept even when there is no member to pass it to, so a later assignment
		/// does not pick it up automatically.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(RecommendedSkuItems != null)
				RecommendedSkuItems.SetRepository(repository);
		}
		
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(RecommendedSkuItems != null)
				RecommendedSkuItems.SetRepository(repository);
		}
	}
}
