/*
 * Holds ranking-event rank records: an abstract base with a point-based variant and a time-attack
 * variant. The static New method picks the variant from a discriminator. The base registers both
 * child types, and each child registers its own fields. Each variant answers the same questions in
 * its own way: fractional progress toward milestone thresholds, a display string, whether a suffix
 * applies, the index of the last milestone reached, and whether any progress exists. The point
 * variant reads requiredPoints as cumulative thresholds, while the time-attack variant works from
 * its victory count.
 */
using System;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
    /// <summary>
    /// The base carries no fields of its own. Its Get returns null and its Set does nothing, and
    /// each variant re-implements IRecordAccessor.
    /// </summary>
    public abstract class RankingEventRankRecord : IRecordAccessor
    {
		public abstract float GetProgressValue( long[] requiredPoints );
		public abstract string RecordString { get; }
		public abstract bool HasSuffix { get; }

		public abstract int? GetCompletedMilestoneIndex( long[] requiredPoints );

		public abstract bool HasProgress { get; }

		/// <summary>
		/// The base returns the enum default, and each variant overrides it with its own value.
		/// </summary>
		public virtual RankingEventRankRecordType Discriminator => default( RankingEventRankRecordType );

		public RankingEventRankRecord()
		{
		}

		public RankingEventRankRecord( RankingEventRankRecord x ) : this()
		{
		}

		public static RankingEventRankRecord New( RankingEventRankRecordType disc )
		{
			// Only TimeAttack maps to the time-attack variant. Every other value, including the
			// default, yields a point record.
			switch ( disc )
			{
				case RankingEventRankRecordType.TimeAttack:
					return new RankingEventRankRecordTimeAttack();
				default:
					return new RankingEventRankRecordPoint();
			}
		}

		static RankingEventRankRecord()
		{
			var childTypes = new[] { typeof( RankingEventRankRecordPoint ), typeof( RankingEventRankRecordTimeAttack ) };
			// The base's field list is empty and the child types are listed explicitly.
			TypeRepository.Register( typeof( RankingEventRankRecord ), new MergedBaseTypeInfo( typeof( RankingEventRankRecord ), new RecordFieldInfo[ 0 ], 460673392, childTypes, ( Func< object, IRecordAccessor > )null ) );
		}

		object IRecordAccessor.Get( int index )
		{
			return null;
		}

		void IRecordAccessor.Set( int index, object value )
		{
		}
    }

    public class RankingEventRankRecordPoint : RankingEventRankRecord, IRecordAccessor
    {
	    /// <summary>
	    /// Thresholds are read as cumulative, and each gap between them gets an equal share of the
	    /// range 0 to 1. For example, with [100, 300] and Point 200, step 0 uses up 100 of the
	    /// points, and step 1 needs 200 with 100 left, giving (0.5 + 1) × 0.5 = 0.75.
	    /// </summary>
	    public override float GetProgressValue( long[] requiredPoints )
        {
            // A null or empty threshold array gives 0 progress.
            if ( requiredPoints == null || !requiredPoints.Any() )
                return 0;

	        var point = this.Point;
	        for ( int i = 0; i < requiredPoints.Length; ++i )
	        {
		        var need = requiredPoints[ i ];
		        // Each step's need is the gap from the previous threshold, not the threshold
		        // itself.
		        if ( i > 0 )
			        need -= requiredPoints[ i - 1 ];

		        if ( point < need )
		        {
			        // The float cast keeps the division fractional. Adding i credits the steps
			        // already completed.
			        var v = point / ( float )need + i;
			        var d = 1f / requiredPoints.Length;
			        return v * d;
		        }

		        point -= need;
            }

	        // Reaching or passing the last threshold gives exactly 1.
	        return 1f;
        }

	    public override string RecordString => this.Point.ToSeparateString();
	    public override bool HasSuffix => false;

	    public override int? GetCompletedMilestoneIndex( long[] requiredPoints )
	    {
		    // requiredPoints must not be null here, since Any() on null throws. An empty array
		    // gives null.
		    if ( !requiredPoints.Any() )
		    {
			    return null;
		    }
           
		    // Sorting means the returned index refers to the sorted order, not the caller's order.
		    // For example, [300, 100, 500] with Point 350 sorts to [100, 300, 500] and returns 1.
		    var sorted = requiredPoints.OrderBy( x => x ).ToArray();
		    // Being below the smallest threshold means no milestone is reached, so the result is
		    // null.
		    if ( sorted.First() > this.Point )
                return null;

		    return sorted
			    .Select( ( value, index ) => new { value, index } )
			    .Last( x => x.value <= this.Point )
			    .index;
	    }

	    /// <summary>
	    /// Any nonzero point counts as progress, including a negative one.
	    /// </summary>
	    public override bool HasProgress => this.Point != 0;

	    public override RankingEventRankRecordType Discriminator => RankingEventRankRecordType.Point;

	    public long Point { get; set; }

	    public RankingEventRankRecordPoint()
	    {
	    }

	    public RankingEventRankRecordPoint( long point )
	    {
		    this.Point = point;
	    }

	    public RankingEventRankRecordPoint( RankingEventRankRecordPoint x ) : this( x.Point )
	    {
	    }

	    static RankingEventRankRecordPoint()
	    {
		    TypeRepository.Register( typeof( RankingEventRankRecordPoint ), new MergedChildTypeInfo( typeof( RankingEventRankRecordPoint ), new[]
		    {
			    new RecordFieldInfo( typeof( long ), "point", 0 ),
		    }, -1406346926, New, 1, ( Func< object, IRecordAccessor > )null ) );
	    }

	    private static RankingEventRankRecordPoint New() => new RankingEventRankRecordPoint();

	    object IRecordAccessor.Get( int index )
	    {
		    switch ( index )
		    {
			    case 0:
				    return this.Point;
			    default:
				    return null;
		    }
	    }

	    void IRecordAccessor.Set( int index, object value )
	    {
		    // Only index 0 is stored. The value must be a boxed long, since unboxing a boxed int
		    // throws.
		    if ( index != 0 )
			    return;
		    this.Point = ( long )value;
	    }
    }

    public class RankingEventRankRecordTimeAttack : RankingEventRankRecord, IRecordAccessor
    {
	    public override float GetProgressValue( long[] requiredPoints )
	    {
		    // Progress is victories divided by the first threshold, with no clamping. For example,
		    // 3 of 10 gives 0.3, and 12 of 10 gives 1.2. requiredPoints must hold at least one
		    // element, and a first element of 0 gives Infinity or NaN.
		    return this.VictoryCount / ( float )requiredPoints[ 0 ];
	    }

	    /// <summary>
	    /// TimeRecord is taken as seconds. For example, 125 becomes "00:02:05". A null record gives
	    /// an empty string.
	    /// </summary>
	    public override string RecordString => this.TimeRecord != null
		    ? TimeSpan.FromSeconds( this.TimeRecord.Value ).ToString()
		    : string.Empty;

	    public override bool HasSuffix => true;

	    public override int? GetCompletedMilestoneIndex( long[] requiredPoints )
	    {
		    // The victory count itself is returned as the index, and requiredPoints is ignored.
		    // Zero victories gives null.
		    return this.VictoryCount == 0 ? ( int? )null : this.VictoryCount;
	    }

	    /// <summary>
	    /// Either a victory or a recorded time counts as progress.
	    /// </summary>
	    public override bool HasProgress => this.VictoryCount != 0 || this.TimeRecord != null;

	    public override RankingEventRankRecordType Discriminator => RankingEventRankRecordType.TimeAttack;

	    public ulong? TimeRecord { get; set; }
	    public int VictoryCount { get; set; }

	    public RankingEventRankRecordTimeAttack()
	    {
	    }

	    public RankingEventRankRecordTimeAttack( ulong? timeRecord, int victoryCount )
	    {
		    this.TimeRecord = timeRecord;
		    this.VictoryCount = victoryCount;
	    }

	    public RankingEventRankRecordTimeAttack( RankingEventRankRecordTimeAttack x ) : this( x.TimeRecord, x.VictoryCount )
	    {
	    }

	    static RankingEventRankRecordTimeAttack()
	    {
		    TypeRepository.Register( typeof( RankingEventRankRecordTimeAttack ), new MergedChildTypeInfo( typeof( RankingEventRankRecordTimeAttack ), new[]
		    {
			    new RecordFieldInfo( typeof( ulong? ), "time_record", 0 ),
			    new RecordFieldInfo( typeof( int ), "victory_count", 1 ),
		    }, 82325639, New, 2, ( Func< object, IRecordAccessor > )null ) );
	    }

	    private static RankingEventRankRecordTimeAttack New() => new RankingEventRankRecordTimeAttack();

	    object IRecordAccessor.Get( int index )
	    {
		    switch ( index )
		    {
			    case 0:
				    return this.TimeRecord;
			    case 1:
				    return this.VictoryCount;
			    default:
				    return null;
		    }
	    }

	    void IRecordAccessor.Set( int index, object value )
	    {
		    // Values must match the exact property types for unboxing to succeed. Other indices
		    // are ignored.
		    switch ( index )
		    {
			    case 0:
				    this.TimeRecord = ( ulong? )value;
				    break;
			    case 1:
				    this.VictoryCount = ( int )value;
				    break;
		    }
	    }
	}
}
