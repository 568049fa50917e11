using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Wraps an error so that the type may be recognized on the network.
	/// </summary>
	public class ErrorContainer : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Gets or sets the error data.
		/// </summary>
		public ApplicationError ApplicationError { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorContainer"/> class.
		/// </summary>
		public ErrorContainer()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorContainer"/> class with the given error.
		/// </summary>
		public ErrorContainer( ApplicationError applicationError )
		{
			ApplicationError = applicationError;
		}

		/// <summary>
		/// Registers the record type information.
		/// </summary>
		static ErrorContainer()
		{
			// The single field is non-numeric, so the numeric accessors have nothing to read or
			// write.
			TypeRepository.Register( typeof(ErrorContainer), new ComplexTypeInfo( typeof(ErrorContainer), new[]
			{
				new RecordFieldInfo( typeof(ApplicationError), "application_error", 0, false ),
			}, -1595808737, () => new ErrorContainer(), (Func<object, IRecordAccessor>)null ) );
		}

		/// <inheritdoc/>
		object IRecordAccessor.Get( int index )
		{
			if( index == 0 )
				return ApplicationError;
			return null;
		}

		/// <inheritdoc/>
		Number IRecordNumberAccessor.GetNumber( int index )
		{
			// No field of this record has a numeric form, so every index gives the default Number.
			return default(Number);
		}

		/// <inheritdoc/>
		void IRecordAccessor.Set( int index, object value )
		{
			// Writes to any other index are silently dropped.
			if( index == 0 )
				ApplicationError = (ApplicationError)value;
		}

		/// <inheritdoc/>
		void IRecordNumberAccessor.SetNumber( int index, Number value )
		{
		}
	}
}
