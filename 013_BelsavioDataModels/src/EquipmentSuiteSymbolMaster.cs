using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Defines the equipment suite symbol master record.
	/// </summary>
	public class EquipmentSuiteSymbolMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		#region Data

		/// <summary>
		/// Gets or sets the unique key.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Memo.
		/// </summary>
		internal string Memo { get; set; }

		/// <summary>
		/// Gets or sets the image ID.
		/// </summary>
		public int ImageId { get; set; }

		/// <summary>
		/// Gets or sets the order.
		/// </summary>
		public int Order { get; set; }

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		public EquipmentSuiteSymbolCategoryType Category { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentSuiteSymbolMaster"/> class.
		/// </summary>
		public EquipmentSuiteSymbolMaster()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentSuiteSymbolMaster"/> class with the given values.
		/// </summary>
		public EquipmentSuiteSymbolMaster( int id, string memo, int imageId, int order, EquipmentSuiteSymbolCategoryType category )
		{
			Id = id;
			Memo = memo;
			ImageId = imageId;
			Order = order;
			Category = category;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static EquipmentSuiteSymbolMaster()
		{
			// Memo is the only non-numeric field, so the numeric accessors below skip index 1.
			TypeRepository.Register( typeof(EquipmentSuiteSymbolMaster), new ComplexTypeInfo( typeof(EquipmentSuiteSymbolMaster), new[]
			{
				new RecordFieldInfo( typeof(int), "id", 0, true ),
				new RecordFieldInfo( typeof(string), "memo", 1, false ),
				new RecordFieldInfo( typeof(int), "image_id", 2, true ),
				new RecordFieldInfo( typeof(int), "order", 3, true ),
				new RecordFieldInfo( typeof(EquipmentSuiteSymbolCategoryType), "category", 4, true ),
			}, 1863500802, () => new EquipmentSuiteSymbolMaster(), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			switch( index )
			{
				case 0: return Id;
				case 1: return Memo;
				case 2: return ImageId;
				case 3: return Order;
				case 4: return Category;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			switch( index )
			{
				case 0: return (Number)Id;
				case 2: return (Number)ImageId;
				case 3: return (Number)Order;
				// The category enum is converted through int to reach a Number, and back the same
				// way in SetNumber.
				case 4: return (Number)(int)Category;
				default: return default(Number);
			}
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				case 0: Id = (int)value; break;
				// Memo accepts null, since a null reference casts to string without error.
				case 1: Memo = (string)value; break;
				case 2: ImageId = (int)value; break;
				case 3: Order = (int)value; break;
				case 4: Category = (EquipmentSuiteSymbolCategoryType)value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			switch( index )
			{
				case 0: Id = (int)value; break;
				case 2: ImageId = (int)value; break;
				case 3: Order = (int)value; break;
				// Any int converts to the enum without range checking, so values outside the
				// defined categories are kept as they are.
				case 4: Category = (EquipmentSuiteSymbolCategoryType)(int)value; break;
			}
		}

		#endregion
		#region Identifiable

		/// <inheritdoc/>
		Identity IIdentifiable.Id => IdentityExtensions.ToIdentity( Id );

		#endregion
	}
}
