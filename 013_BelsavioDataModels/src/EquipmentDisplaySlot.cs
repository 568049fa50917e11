using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Represents an equipment display slot.
	/// </summary>
	public class EquipmentDisplaySlot : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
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
		}

		#endregion
		#endregion
		#region Data

		/// <summary>
		/// Gets or sets the body part.
		/// </summary>
		public BodyPart Part { get; set; }

		/// <summary>
		/// Gets or sets the master identifier of the worn equipment.
		/// </summary>
		public int? EquipmentMasterId { get; set; }

		/// <summary>
		/// Gets or sets the grade.
		/// </summary>
		public int? Grade { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentDisplaySlot"/> class.
		/// </summary>
		public EquipmentDisplaySlot()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentDisplaySlot"/> class with the given values.
		/// </summary>
		public EquipmentDisplaySlot( BodyPart part, int? equipmentMasterId, int? grade )
		{
			Part = part;
			EquipmentMasterId = equipmentMasterId;
			Grade = grade;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static EquipmentDisplaySlot()
		{
			// The field indices registered here must match the cases in Get, Set, GetNumber and
			// SetNumber below; reordering one without the other puts values into the wrong
			// property.
			TypeRepository.Register( typeof(EquipmentDisplaySlot), new ComplexTypeInfo( typeof(EquipmentDisplaySlot), new[]
			{
				new RecordFieldInfo( typeof(BodyPart), "part", 0, true ),
				new RecordFieldInfo( typeof(int?), "equipment_master_id", 1, true ),
				new RecordFieldInfo( typeof(int?), "grade", 2, true ),
			}, -470993782, () => new EquipmentDisplaySlot(), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			// Indices outside 0 to 2 return null rather than throwing, so an unknown field is read
			// as absent.
			switch( index )
			{
				case 0: return Part;
				case 1: return EquipmentMasterId;
				case 2: return Grade;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			switch( index )
			{
				// The enum is cast through int because Number is built from the underlying
				// integer, not from BodyPart.
				case 0: return (Number)(int)Part;
				// A null EquipmentMasterId or Grade goes through the nullable conversion to
				// Number, so an empty slot stays empty instead of becoming zero.
				case 1: return (Number)EquipmentMasterId;
				case 2: return (Number)Grade;
				default: return default(Number);
			}
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				// Unboxing needs the exact type: value must be a boxed BodyPart or a null-free
				// enum value, otherwise the cast throws.
				case 0: Part = (BodyPart)value; break;
				case 1: EquipmentMasterId = (int?)value; break;
				case 2: Grade = (int?)value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			switch( index )
			{
				case 0: Part = (BodyPart)(int)value; break;
				case 1: EquipmentMasterId = (int?)value; break;
				case 2: Grade = (int?)value; break;
			}
		}

		#endregion
		#region Dependents

		/// <summary>
		/// Gets the master repository.
		/// </summary>
		private MasterRepository MasterRepository => _masters;

		/// <summary>
		/// Gets the equipment master.
		/// </summary>
		public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(EquipmentMasterId);

		#endregion
	}
}
