using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Represents a response of performing exchange sku-item.
	/// </summary>
	public struct ExchangeSkuItemResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		#region Data

		/// <summary>
		/// Gets or sets the synchronize differences.
		/// </summary>
		public SyncDifferences Sync { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExchangeSkuItemResponse"/> struct with the given differences.
		/// </summary>
		public ExchangeSkuItemResponse( SyncDifferences sync ) : this()
		{
			// this() is chained so the struct is fully assigned before Sync is set.
			Sync = sync;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static ExchangeSkuItemResponse()
		{
			// The single sync field is non-numeric, so GetNumber always returns the default and
			// SetNumber does nothing.
			TypeRepository.Register( typeof(ExchangeSkuItemResponse), new ComplexTypeInfo( typeof(ExchangeSkuItemResponse), new[]
			{
				new RecordFieldInfo( typeof(SyncDifferences), "sync", 0, false ),
			}, 457694154, () => default(ExchangeSkuItemResponse), (Func<object, IRecordAccessor>)null ) );
		}

		#endregion
		#region Record Accessor

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			if( index == 0 )
				return Sync;
			return null;
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			return default(Number);
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			if( index == 0 )
				Sync = (SyncDifferences)value;
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
		}

		#endregion
		#region Dependent

		/// <inheritdoc cref="IDependent{SyncRepository}.SetRepository"/>
		void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
		{
			// Both repository kinds are handed on to the same Sync object, which is skipped when
			// no differences were returned.
			Sync?.SetRepository( repository );
		}

		/// <inheritdoc cref="IDependent{MasterRepository}.SetRepository"/>
		void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
		{
			Sync?.SetRepository( repository );
		}

		/// <summary>
		/// Enumerates all <see cref="SyncDifferenceItem"/>s within the response.
		/// </summary>
		System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
				// A response without sync differences enumerates as empty rather than throwing.
				if( Sync != null )
				{
					// The iterator is lazy: items are read from Sync only when enumerated, not
					// when the property is accessed.
					foreach( var item in Sync.GetSyncDifferenceItems() )
						yield return item;
				}
			}
		}

		#endregion
	}
}
