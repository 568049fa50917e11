/*
 * Holds event update schedule records: an abstract base carrying a start date, a war-event variant
 * chosen by discriminator, and a container holding a mixed array that can filter by type. Through
 * IExpiration each entry expires a fixed time after its start: 120 seconds for the base
 * implementation and 1 second for the war-event variant. The war-event variant re-implements the
 * interface to get its shorter time. As with the other records, each type registers its fields
 * with TypeRepository and mirrors them in its Get and Set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
	public abstract class UpdateSchedule : IExpiration, IRecordAccessor
	{
		/// <summary>
		/// An explicit interface implementation. For example, a start of 12:00:00 expires at
		/// 12:02:00. A subclass that re-declares IExpiration replaces this value when called
		/// through the interface.
		/// </summary>
		DateTimeOffset IExpiration.ExpiredDate => this.StartDate + TimeSpan.FromSeconds( 120 );

		public virtual UpdateScheduleType Discriminator => default( UpdateScheduleType );

		public DateTimeOffset StartDate { get; set; }

		public UpdateSchedule()
		{
		}

		public UpdateSchedule( DateTimeOffset startDate )
		{
			this.StartDate = startDate;
		}

		public UpdateSchedule( UpdateSchedule x ) : this( x.StartDate )
		{
		}

		public static UpdateSchedule New( UpdateScheduleType disc )
		{
			// Only WarEvent maps to the war variant. Every other value, including the default,
			// yields a ranking-event schedule.
			switch ( disc )
			{
				case UpdateScheduleType.WarEvent:
					return new UpdateScheduleWarEvent();
				default:
					return new UpdateScheduleRankingEvent();
			}
		}

		static UpdateSchedule()
		{
			var childTypes = new[] { typeof( UpdateScheduleRankingEvent ), typeof( UpdateScheduleWarEvent ) };
			// The base registers start_date at index 0, and the war child lists the same field
			// again in its own registration.
			TypeRepository.Register( typeof( UpdateSchedule ), new MergedBaseTypeInfo( typeof( UpdateSchedule ), new[]
			{
				new RecordFieldInfo( typeof( DateTimeOffset ), "start_date", 0 ),
			}, 702425274, childTypes, ( Func< object, IRecordAccessor > )null ) );
		}

		object IRecordAccessor.Get( int index )
		{
			switch ( index )
			{
				case 0:
					return this.StartDate;
				default:
					return null;
			}
		}

		void IRecordAccessor.Set( int index, object value )
		{
			if ( index != 0 )
				return;
			this.StartDate = ( DateTimeOffset )value;
		}
	}

	public class UpdateScheduleInfo : IRecordAccessor
	{
		/// <summary>
		/// The filter is lazy and matches on each entry's Discriminator. EventUpdateSchedules must
		/// be non-null, since Where throws on a null source.
		/// </summary>
		public IEnumerable< UpdateSchedule > GetEventUpdateSchedulesBy( UpdateScheduleType type ) =>
			this.EventUpdateSchedules.Where( x => x.Discriminator == type );

		public UpdateSchedule[] EventUpdateSchedules { get; set; }

		public UpdateScheduleInfo()
		{
		}

		/// <summary>
		/// Each schedule is deep-cloned. A null sequence leaves the array null.
		/// </summary>
		public UpdateScheduleInfo( IEnumerable< UpdateSchedule > eventUpdateSchedules )
		{
			if ( eventUpdateSchedules != null )
				this.EventUpdateSchedules = eventUpdateSchedules.Select( x => x.DeepClone() ).ToArray();
		}

		public UpdateScheduleInfo( UpdateScheduleInfo x ) : this( x.EventUpdateSchedules )
		{
		}

		static UpdateScheduleInfo()
		{
			TypeRepository.Register( typeof( UpdateScheduleInfo ), new ComplexTypeInfo( typeof( UpdateScheduleInfo ), new[]
			{
				new RecordFieldInfo( typeof( UpdateSchedule[] ), "event_update_schedules", 0 ),
			}, -512234229, New, ( Func< object, IRecordAccessor > )null ) );
		}

		private static UpdateScheduleInfo New() => new UpdateScheduleInfo();

		object IRecordAccessor.Get( int index )
		{
			switch ( index )
			{
				case 0:
					return this.EventUpdateSchedules;
				default:
					return null;
			}
		}

		void IRecordAccessor.Set( int index, object value )
		{
			if ( index != 0 )
				return;
			// The value must be an UpdateSchedule[] or null. Other indices are ignored.
			this.EventUpdateSchedules = ( UpdateSchedule[] )value;
		}
	}

    public class UpdateScheduleWarEvent : UpdateSchedule, IExpiration, IRecordAccessor
    {
	    /// <summary>
	    /// Re-implementing IExpiration makes war-event schedules expire 1 second after start
	    /// instead of 120.
	    /// </summary>
	    DateTimeOffset IExpiration.ExpiredDate => this.StartDate + TimeSpan.FromSeconds( 1 );

	    public override UpdateScheduleType Discriminator => UpdateScheduleType.WarEvent;

	    public UpdateScheduleWarEvent()
	    {
	    }

	    /// <summary>
	    /// Assigns StartDate directly after the base's parameterless constructor, with the same
	    /// result as chaining to the base constructor.
	    /// </summary>
	    public UpdateScheduleWarEvent( DateTimeOffset startDate )
	    {
		    this.StartDate = startDate;
	    }

	    public UpdateScheduleWarEvent( UpdateScheduleWarEvent x ) : this( x.StartDate )
	    {
	    }

	    static UpdateScheduleWarEvent()
	    {
		    TypeRepository.Register( typeof( UpdateScheduleWarEvent ), new MergedChildTypeInfo( typeof( UpdateScheduleWarEvent ), new[]
		    {
			    new RecordFieldInfo( typeof( DateTimeOffset ), "start_date", 0 ),
		    }, 1644215570, New, 2, ( Func< object, IRecordAccessor > )null ) );
	    }

	    private static UpdateScheduleWarEvent New() => new UpdateScheduleWarEvent();

	    object IRecordAccessor.Get( int index )
	    {
		    switch ( index )
		    {
			    case 0:
				    return this.StartDate;
			    default:
				    return null;
		    }
	    }

	    void IRecordAccessor.Set( int index, object value )
	    {
		    if ( index != 0 )
			    return;
		    // The value must be a boxed DateTimeOffset, or the unboxing throws.
		    this.StartDate = ( DateTimeOffset )value;
	    }
    }
}
