using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Defines the equipment grade master record.
	/// </summary>
	public class EquipmentGradeMaster : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		#region Dependent
		#region Internal

		/// <summary>
		/// The master repository.
		/// </summary>
		protected MasterRepository _masters;

		#endregion

		#region Public

		/// <inheritdoc cref="IDependent{TRepository}.SetRepository"/>
		void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
		{
			_masters = repository;
			// Nested records get the same repository so their own master lookups work; the null
			// checks let a record with no abilities or rewards be wired without error.
			Abilities?.SetRepository( repository );
			CraftRewards?.SetRepository( repository );
		}

		#endregion
		#endregion
		#region Data

		/// <summary>
		/// Gets or sets the grade.
		/// </summary>
		public int Grade { get; set; }

		/// <summary>
		/// Gets or sets an array of possible abilities.
		/// </summary>
		public AbilityIndexedValue[] Abilities { get; set; }

		/// <summary>
		/// Gets or sets an array of all possible crafting rewards.
		/// </summary>
		/// <seealso cref="RewardPlan"/>
		public RewardPlan[] CraftRewards { get; set; }

		/// <summary>
		/// Gets or sets the master identifier of the enhancer's <see cref="LotteryTableMaster"/>.
		/// </summary>
		public int? EnhancerLotteryTableMasterId { get; set; }

		/// <summary>
		/// Gets or sets the master identifier of the equipment's craft <see cref="DramaMaster"/>.
		/// </summary>
		public int CraftDramaMasterId { get; set; }

		/// <summary>
		/// Gets or sets the equipment selling prices.
		/// </summary>
		public ParameterIndexedValue[] SellingPrices { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentGradeMaster"/> class.
		/// </summary>
		public EquipmentGradeMaster()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentGradeMaster"/> class with the given values.
		/// </summary>
		public EquipmentGradeMaster( int grade, AbilityIndexedValue[] abilities, RewardPlan[] craftRewards, int? enhancerLotteryTableMasterId, int craftDramaMasterId, ParameterIndexedValue[] sellingPrices )
		{
			Grade = grade;
			Abilities = abilities;
			CraftRewards = craftRewards;
			EnhancerLotteryTableMasterId = enhancerLotteryTableMasterId;
			CraftDramaMasterId = craftDramaMasterId;
			SellingPrices = sellingPrices;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static EquipmentGradeMaster()
		{
			// Abilities, craft rewards and selling prices are registered as non-numeric, which is
			// why GetNumber and SetNumber skip indices 1, 2 and 5.
			TypeRepository.Register( typeof(EquipmentGradeMaster), new ComplexTypeInfo( typeof(EquipmentGradeMaster), new[]
			{
				new RecordFieldInfo( typeof(int), "grade", 0, true ),
				new RecordFieldInfo( typeof(AbilityIndexedValue[]), "abilities", 1, false ),
				new RecordFieldInfo( typeof(RewardPlan[]), "craft_rewards", 2, false ),
				new RecordFieldInfo( typeof(int?), "enhancer_lottery_table_master_id", 3, true ),
				new RecordFieldInfo( typeof(int), "craft_drama_master_id", 4, true ),
				new RecordFieldInfo( typeof(ParameterIndexedValue[]), "selling_prices", 5, false ),
			}, 2121575127, () => new EquipmentGradeMaster(), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			switch( index )
			{
				case 0: return Grade;
				case 1: return Abilities;
				case 2: return CraftRewards;
				case 3: return EnhancerLotteryTableMasterId;
				case 4: return CraftDramaMasterId;
				case 5: return SellingPrices;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			// Only the scalar fields 0, 3 and 4 have numeric forms; array fields fall to the
			// default Number.
			switch( index )
			{
				case 0: return (Number)Grade;
				case 3: return (Number)EnhancerLotteryTableMasterId;
				case 4: return (Number)CraftDramaMasterId;
				default: return default(Number);
			}
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				// Set unboxes to int, so value must be a boxed int; a boxed long or null throws
				// here.
				case 0: Grade = (int)value; break;
				case 1: Abilities = (AbilityIndexedValue[])value; break;
				case 2: CraftRewards = (RewardPlan[])value; break;
				case 3: EnhancerLotteryTableMasterId = (int?)value; break;
				case 4: CraftDramaMasterId = (int)value; break;
				case 5: SellingPrices = (ParameterIndexedValue[])value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			switch( index )
			{
				case 0: Grade = (int)value; break;
				// EnhancerLotteryTableMasterId is nullable, so a missing lottery table survives a
				// numeric round trip.
				case 3: EnhancerLotteryTableMasterId = (int?)value; break;
				case 4: CraftDramaMasterId = (int)value; break;
			}
		}

		#endregion
		#region Dependents

		/// <summary>
		/// Gets the master repository.
		/// </summary>
		private MasterRepository MasterRepository => _masters;

		/// <summary>
		/// Gets the craft drama.
		/// </summary>
		public DramaMaster DramaMaster => MasterRepository.GetDrama( CraftDramaMasterId );

		#endregion
	}
}
