/*
 * Holds scripted scene records (Drama) and their step records (DramaLibretto), plus a mapping from
 * alignment values to presentation kinds. Each record registers its field names and indices with
 * TypeRepository in a static constructor. Each record also exposes the same fields by index
 * through IRecordAccessor Get/Set, so the two must stay in step. The constructors deep-clone
 * nested arrays so a new record shares no nested objects with its source. Drama builds a string
 * key from two master ids and a cached hash of its serialized triggers, and passes an injected
 * MasterRepository on to its triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;

using WelneLio;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization.Json;

namespace Belsavio.DataModels
{
#region Drama
    public class Drama : IRecordAccessor, IDependent<MasterRepository>
    {
		/// <summary>
		/// Cache for the hash of the serialized Triggers. It is filled on the first GetUniqueKey
		/// call and never reset, so changing Triggers afterwards does not change the key.
		/// </summary>
		private int? _uniqueKey;
		protected MasterRepository _masters;

		public bool IsRead { get; set; }

		/// <summary>
		/// A null id becomes 0. For example, GetKey(12, null) with a cached unique key of 7 gives
		/// "12_0_7".
		/// </summary>
		public string GetKey( int? dramaMasterId, int? firstSituationMasterId )
		{
			return string.Format( "{0}_{1}_{2}", dramaMasterId ?? 0, firstSituationMasterId ?? 0, GetUniqueKey() );
		}

		private int GetUniqueKey()
		{
			if ( _uniqueKey != null )
				return _uniqueKey.Value;
			// The key depends only on the JSON text of Triggers, so two dramas whose triggers
			// serialize identically get the same unique part.
			_uniqueKey = JsonSerializerFactory.Serialize( Triggers ).GetHashCode();
			return _uniqueKey.Value;
		}

		public string Title { get; set; }
		public string Label { get; set; }
		public DramaTrigger[] Triggers { get; set; }
		public DramaLibretto[] Librettos { get; set; }
		public string NextLabel { get; set; }
		public bool? IsLast { get; set; }

		public Drama()
		{
		}

		/// <summary>
		/// Each trigger and libretto is deep-cloned element by element. A null sequence leaves the
		/// property null, not an empty array.
		/// </summary>
		public Drama( string title, string label, IEnumerable< DramaTrigger > triggers, IEnumerable< DramaLibretto > librettos, string nextLabel, bool? isLast )
		{
			this.Title = title;
			this.Label = label;
			if ( triggers != null )
				this.Triggers = triggers.Select( x => x.DeepClone() ).ToArray();
			if ( librettos != null )
				this.Librettos = librettos.Select( x => x.DeepClone() ).ToArray();
			this.NextLabel = nextLabel;
			this.IsLast = isLast;
		}

		/// <summary>
		/// The copy constructor reads x's members directly, so a null x throws
		/// NullReferenceException.
		/// </summary>
		public Drama( Drama x ) : this( x.Title, x.Label, x.Triggers, x.Librettos, x.NextLabel, x.IsLast )
		{
		}

		static Drama()
		{
			// The field names and indices 0 to 5 here must match the cases in Get and Set below.
			// Reordering one without the other makes serialization read or write the wrong
			// property.
			TypeRepository.Register( typeof( Drama ), new ComplexTypeInfo( typeof( Drama ), new[]
			{
				new RecordFieldInfo( typeof( string ), "title", 0 ),
				new RecordFieldInfo( typeof( string ), "label", 1 ),
				new RecordFieldInfo( typeof( DramaTrigger[] ), "triggers", 2 ),
				new RecordFieldInfo( typeof( DramaLibretto[] ), "librettos", 3 ),
				new RecordFieldInfo( typeof( string ), "next_label", 4 ),
				new RecordFieldInfo( typeof( bool? ), "is_last", 5 ),
			}, -1402139875, New, ( Func< object, IRecordAccessor > )null ) );
		}

		private static Drama New() => new Drama();

		object IRecordAccessor.Get( int index )
		{
			// An index outside 0 to 5 yields null rather than throwing.
			switch ( index )
			{
				case 0:
					return this.Title;
				case 1:
					return this.Label;
				case 2:
					return this.Triggers;
				case 3:
					return this.Librettos;
				case 4:
					return this.NextLabel;
				case 5:
					return this.IsLast;
				default:
					return null;
			}
		}

		void IRecordAccessor.Set( int index, object value )
		{
			// Each value is cast to the property type, so a value of the wrong type throws
			// InvalidCastException. An unknown index is ignored.
			switch ( index )
			{
				case 0:
					this.Title = ( string )value;
					break;
				case 1:
					this.Label = ( string )value;
					break;
				case 2:
					this.Triggers = ( DramaTrigger[] )value;
					break;
				case 3:
					this.Librettos = ( DramaLibretto[] )value;
					break;
				case 4:
					this.NextLabel = ( string )value;
					break;
				case 5:
					this.IsLast = ( bool? )value;
					break;
			}
		}

		void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
		{
			// Only Triggers receive the repository. Librettos are not passed it here, and a null
			// Triggers array is skipped.
			this._masters = repository;
			if ( this.Triggers != null )
				this.Triggers.SetRepository( repository );
		}
    }

#endregion Drama

	public static class DramaAlignmentExtensions
    {
		public static DramaAlignmentType GetAlignmentType( this DramaAlignment allignment )
		{
			// Right, Left and Center become Wholebody, and the two Outside values become Cutin.
			// The stage positions and any value not listed all fall to Tutorial.
			switch ( allignment )
			{
				case DramaAlignment.Right:
				case DramaAlignment.Left:
				case DramaAlignment.Center:
					return DramaAlignmentType.Wholebody;

				case DramaAlignment.RightOutside:
				case DramaAlignment.LeftOutside:
					return DramaAlignmentType.Cutin;

				case DramaAlignment.TopRightStage:
				case DramaAlignment.TopLeftStage:
				case DramaAlignment.BottomRightStage:
				case DramaAlignment.BottomLeftStage:
				case DramaAlignment.MiddleRightStage:
				case DramaAlignment.MiddleLeftStage:
				default:
					return DramaAlignmentType.Tutorial;
			}
		}
		
	}
	
	#region DramaLibretto
    public class DramaLibretto : IRecordAccessor
    {
		public string DefaultNextLabel
		{
			get
			{
				// Takes the last selection action in Actions, if any. A null Actions array yields
				// null here, and the property then falls back to Label.
				var selection = this.Actions?.OfType< DramaActionSelection >().LastOrDefault();
				// The first item of that selection supplies the destination. SelectionItems must
				// hold at least one item, since First() throws on an empty sequence. Without a
				// selection, the libretto's own Label is returned.
				return selection?.SelectionItems.First().DestinationLabel ?? this.Label;
			}
		}

		public string Memo { get; set; }
		public string Label { get; set; }
		public DramaAction[] Actions { get; set; }
		public DramaTalk TalkActor { get; set; }
		public bool? MustPlay { get; set; }

		public DramaLibretto()
		{
		}

		/// <summary>
		/// Actions and TalkActor are deep-cloned. A null argument leaves the property null.
		/// </summary>
		public DramaLibretto( string memo, string label, IEnumerable< DramaAction > actions, DramaTalk talkActor, bool? mustPlay )
		{
			this.Memo = memo;
			this.Label = label;
			if ( actions != null )
				this.Actions = actions.Select( x => x.DeepClone() ).ToArray();
			if ( talkActor != null )
				this.TalkActor = talkActor.DeepClone();
			this.MustPlay = mustPlay;
		}

		public DramaLibretto( DramaLibretto x ) : this( x.Memo, x.Label, x.Actions, x.TalkActor, x.MustPlay )
		{
		}

		static DramaLibretto()
		{
			// The field indices 0 to 4 must match the Get and Set switches below.
			TypeRepository.Register( typeof( DramaLibretto ), new ComplexTypeInfo( typeof( DramaLibretto ), new[]
			{
				new RecordFieldInfo( typeof( string ), "memo", 0 ),
				new RecordFieldInfo( typeof( string ), "label", 1 ),
				new RecordFieldInfo( typeof( DramaAction[] ), "actions", 2 ),
				new RecordFieldInfo( typeof( DramaTalk ), "talk_actor", 3 ),
				new RecordFieldInfo( typeof( bool? ), "must_play", 4 ),
			}, -1017605403, New, ( Func< object, IRecordAccessor > )null ) );
		}

		private static DramaLibretto New() => new DramaLibretto();

		object IRecordAccessor.Get( int index )
		{
			switch ( index )
			{
				case 0:
					return this.Memo;
				case 1:
					return this.Label;
				case 2:
					return this.Actions;
				case 3:
					return this.TalkActor;
				case 4:
					return this.MustPlay;
				default:
					return null;
			}
		}

		void IRecordAccessor.Set( int index, object value )
		{
			// A cast that does not match the property type throws. An index outside 0 to 4 is
			// ignored.
			switch ( index )
			{
				case 0:
					this.Memo = ( string )value;
					break;
				case 1:
					this.Label = ( string )value;
					break;
				case 2:
					this.Actions = ( DramaAction[] )value;
					break;
				case 3:
					this.TalkActor = ( DramaTalk )value;
					break;
				case 4:
					this.MustPlay = ( bool? )value;
					break;
			}
		}
    }

	#endregion DramaLibretto	
}
