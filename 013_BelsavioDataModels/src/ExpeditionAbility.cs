using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Represents the abilities granted once a required collection count is reached.
	/// </summary>
	public class ExpeditionAbility : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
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
			// The repository is stored before it is passed to the abilities, and a null Abilities
			// array is skipped.
			_masters = repository;
			Abilities?.SetRepository( repository );
		}

		#endregion
		#endregion
		#region Data

		/// <summary>
		/// Gets or sets the required collection count.
		/// </summary>
		public int RequiredCollectionCount { get; set; }

		/// <summary>
		/// Gets or sets the array of abilities.
		/// </summary>
		public AbilityIndexedValue[] Abilities { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpeditionAbility"/> class.
		/// </summary>
		public ExpeditionAbility()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpeditionAbility"/> class with the given values.
		/// </summary>
		public ExpeditionAbility( int requiredCollectionCount, AbilityIndexedValue[] abilities )
		{
			RequiredCollectionCount = requiredCollectionCount;
			Abilities = abilities;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static ExpeditionAbility()
		{
			// Only required_collection_count is numeric; the abilities array at index 1 is read
			// and written as an object.
			TypeRepository.Register( typeof(ExpeditionAbility), new ComplexTypeInfo( typeof(ExpeditionAbility), new[]
			{
				new RecordFieldInfo( typeof(int), "required_collection_count", 0, true ),
				new RecordFieldInfo( typeof(AbilityIndexedValue[]), "abilities", 1, false ),
			}, 1386649201, () => new ExpeditionAbility(), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			switch( index )
			{
				case 0: return RequiredCollectionCount;
				case 1: return Abilities;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			// Index 1 and all unknown indices give the default Number.
			if( index == 0 )
				return (Number)RequiredCollectionCount;
			return default(Number);
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				case 0: RequiredCollectionCount = (int)value; break;
				case 1: Abilities = (AbilityIndexedValue[])value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			// Numeric writes to any index but 0 are ignored.
			if( index == 0 )
				RequiredCollectionCount = (int)value;
		}

		#endregion
		#region Dependents

		/// <summary>
		/// Gets the master repository.
		/// </summary>
		private MasterRepository MasterRepository => _masters;

		#endregion
	}
}
