using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Represents an ability of an equipment instance.
	/// </summary>
	public class EquipmentInstanceAbility : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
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
			// Ability is a single nested record, not an array, and is wired only when present.
			Ability?.SetRepository( repository );
		}

		#endregion
		#endregion
		#region Data

		/// <summary>
		/// Gets or sets the ability data.
		/// </summary>
		public AbilityIndexedValue Ability { get; set; }

		/// <summary>
		/// Gets or sets the ability rank.
		/// </summary>
		public int Rank { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentInstanceAbility"/> class.
		/// </summary>
		public EquipmentInstanceAbility()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentInstanceAbility"/> class with the given values.
		/// </summary>
		public EquipmentInstanceAbility( AbilityIndexedValue ability, int rank )
		{
			Ability = ability;
			Rank = rank;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static EquipmentInstanceAbility()
		{
			// Ability is non-numeric at index 0; only Rank at index 1 has a numeric form.
			TypeRepository.Register( typeof(EquipmentInstanceAbility), new ComplexTypeInfo( typeof(EquipmentInstanceAbility), new[]
			{
				new RecordFieldInfo( typeof(AbilityIndexedValue), "ability", 0, false ),
				new RecordFieldInfo( typeof(int), "rank", 1, true ),
			}, -1137370239, () => new EquipmentInstanceAbility(), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			switch( index )
			{
				case 0: return Ability;
				case 1: return Rank;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			// Any index other than 1, including the ability at 0, yields the default Number.
			if( index == 1 )
				return (Number)Rank;
			return default(Number);
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				case 0: Ability = (AbilityIndexedValue)value; break;
				case 1: Rank = (int)value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			// Numeric writes to index 0 are ignored, since the ability can only be set as an
			// object.
			if( index == 1 )
				Rank = (int)value;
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
