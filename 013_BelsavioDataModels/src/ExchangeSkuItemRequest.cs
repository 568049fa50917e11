using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Represents a request to perform exchange sku-item with token requests.
	/// </summary>
	public struct ExchangeSkuItemRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Gets or sets the token of <see cref="SkuItemExchangeCandidateMaster"/>.
		/// </summary>
		public int ConsumableMasterId { get; set; }

		/// <summary>
		/// Gets or sets the sku-item exchange candidate master ID.
		/// </summary>
		public int SkuItemExchangeCandidateId { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ExchangeSkuItemRequest"/> struct with the given values.
		/// </summary>
		public ExchangeSkuItemRequest( int consumableMasterId, int skuItemExchangeCandidateId ) : this()
		{
			// The constructor chains to this() so every auto-property is assigned before the
			// struct body runs.
			ConsumableMasterId = consumableMasterId;
			SkuItemExchangeCandidateId = skuItemExchangeCandidateId;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static ExchangeSkuItemRequest()
		{
			// The factory returns default(ExchangeSkuItemRequest), so a deserialized request
			// starts with both ids at zero until its fields are set.
			TypeRepository.Register( typeof(ExchangeSkuItemRequest), new ComplexTypeInfo( typeof(ExchangeSkuItemRequest), new[]
			{
				new RecordFieldInfo( typeof(int), "consumable_master_id", 0, true ),
				new RecordFieldInfo( typeof(int), "sku_item_exchange_candidate_id", 1, true ),
			}, 1012371127, () => default(ExchangeSkuItemRequest), (Func<object, IRecordAccessor>)null ) );
		}

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			switch( index )
			{
				case 0: return ConsumableMasterId;
				case 1: return SkuItemExchangeCandidateId;
				default: return null;
			}
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			switch( index )
			{
				case 0: return (Number)ConsumableMasterId;
				case 1: return (Number)SkuItemExchangeCandidateId;
				default: return default(Number);
			}
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			switch( index )
			{
				// Set works on a struct, so it changes only the copy it is called on; a boxed copy
				// keeps the change only if it is read back from that box.
				case 0: ConsumableMasterId = (int)value; break;
				case 1: SkuItemExchangeCandidateId = (int)value; break;
			}
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
			switch( index )
			{
				case 0: ConsumableMasterId = (int)value; break;
				case 1: SkuItemExchangeCandidateId = (int)value; break;
			}
		}
	}
}
