/*
 * Holds the settings of a ranking event before it runs and turns them into the display objects the
 * ranking event detail interface asks for. A generic record layer reaches its twelve fields by
 * index through Get and Set. The five value-type fields can also be read and written as Number
 * through GetNumber and SetNumber. The static constructor registers the same names and indices. A
 * MasterRepository arrives through SetRepository, is passed down to the reward arrays and is
 * handed on when GetAvailableEventInfo builds reward info, so before that call the repository
 * passed is still null.
 */
namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using GeneratedCommon;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public class RankingEventPlan : IRankingEventDetail, IRecordAccessor, IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// Builds a new outline on every read. The first three numeric arguments are 0, both times
		/// are the current local time and the nullable int argument is null, so the outline
		/// reflects only this plan's settings.
		/// </summary>
		public RankingEventOutline Outline {
			get {
				// IsTimeAttack is a bool?, so null and false both pick an empty point record; only
				// true gives an empty time-attack record.
				RankingEventRankRecord record = IsTimeAttack == true ?
					(RankingEventRankRecord)new RankingEventRankRecordTimeAttack() :
					new RankingEventRankRecordPoint();

				return new RankingEventOutline(
					0,
					0,
					0,
					Category,
					EventType,
					StartType,
					ImageId,
					Name,
					LeagueName,
					Description,
					System.DateTime.Now,
					System.DateTime.Now,
					record,
					default(int?),
					RequiredPoints,
					null);
			}
		}

		/// <summary>
		/// A plan carries no ranking data, so both ranking views return null and callers must check
		/// before use.
		/// </summary>
		public IRanking MyRank { get { return null; } }

		public IEnumerable<IRanking> TopRanks { get { return null; } }

		/// <summary>
		/// Wraps the two reward arrays with null for the other two arguments and passes _masters,
		/// which stays null until SetRepository has run.
		/// </summary>
		public RankingEventInfo GetAvailableEventInfo()
		{
			return new RankingEventInfo(PointRewards, RankingRewards, null, null).With(_masters);
		}

		public EventCategory Category { get; set; }

		public RankingEventType? EventType { get; set; }

		public RankingEventStartType StartType { get; set; }

		public int ImageId { get; set; }

		public string Name { get; set; }

		public string LeagueName { get; set; }

		public string Description { get; set; }

		public long[] RequiredPoints { get; set; }

		public PointAcquisitionCondition[] Conditions { get; set; }

		public RankingEventPointReward[] PointRewards { get; set; }

		public RankingEventRankingReward[] RankingRewards { get; set; }

		public bool? IsTimeAttack { get; set; }

		/// <summary>
		/// Used by the registered factory, so the record layer can create an empty instance and
		/// fill it through Set.
		/// </summary>
		public RankingEventPlan()
		{
		}

		public RankingEventPlan(EventCategory category, RankingEventType? eventType, RankingEventStartType startType, int imageId, string name, string leagueName, string description, long[] requiredPoints, PointAcquisitionCondition[] conditions, RankingEventPointReward[] pointRewards, RankingEventRankingReward[] rankingRewards, bool? isTimeAttack)
		{
			Category = category;
			EventType = eventType;
			StartType = startType;
			ImageId = imageId;
			Name = name;
			LeagueName = leagueName;
			Description = description;
			RequiredPoints = requiredPoints;
			Conditions = conditions;
			PointRewards = pointRewards;
			RankingRewards = rankingRewards;
			IsTimeAttack = isTimeAttack;
		}

		static RankingEventPlan()
		{
			// The names and indices 0–11 must match the cases in Get and Set. The fields flagged
			// true are exactly the five value-type ones handled by GetNumber and SetNumber, so
			// adding a field means updating this table and all four switches together.
			TypeRepository.Register(typeof(RankingEventPlan), new ComplexTypeInfo(
				typeof(RankingEventPlan),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(EventCategory), "category", 0, true),
					new RecordFieldInfo(typeof(RankingEventType?), "event_type", 1, true),
					new RecordFieldInfo(typeof(RankingEventStartType), "start_type", 2, true),
					new RecordFieldInfo(typeof(int), "image_id", 3, true),
					new RecordFieldInfo(typeof(string), "name", 4, false),
					new RecordFieldInfo(typeof(string), "league_name", 5, false),
					new RecordFieldInfo(typeof(string), "description", 6, false),
					new RecordFieldInfo(typeof(long[]), "required_points", 7, false),
					new RecordFieldInfo(typeof(PointAcquisitionCondition[]), "conditions", 8, false),
					new RecordFieldInfo(typeof(RankingEventPointReward[]), "point_rewards", 9, false),
					new RecordFieldInfo(typeof(RankingEventRankingReward[]), "ranking_rewards", 10, false),
					new RecordFieldInfo(typeof(bool?), "is_time_attack", 11, true),
				},
				-171869903,
				() => new RankingEventPlan(),
				null));
		}

		/// <summary>
		/// Boxes the field at the given index; an index outside 0–11 yields null rather than an
		/// error.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return Category;
				case 1: return EventType;
				case 2: return StartType;
				case 3: return ImageId;
				case 4: return Name;
				case 5: return LeagueName;
				case 6: return Description;
				case 7: return RequiredPoints;
				case 8: return Conditions;
				case 9: return PointRewards;
				case 10: return RankingRewards;
				case 11: return IsTimeAttack;
				default: return null;
			}
		}

		/// <summary>
		/// Only indices 0–3 and 11 have numeric forms. Enums go through int, and EventType goes
		/// through int? so that a missing type stays null. Every other index returns
		/// default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (Number)(int)Category;
				case 1: return (Number)(int?)EventType;
				case 2: return (Number)(int)StartType;
				case 3: return (Number)ImageId;
				case 11: return (Number)IsTimeAttack;
			}
			return default(Number);
		}

		/// <summary>
		/// Each cast unboxes, so the value must be of the exact field type: a boxed long for
		/// ImageId throws, and so does null for a non-nullable field such as Category. Unknown
		/// indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: Category = (EventCategory)value; break;
				case 1: EventType = (RankingEventType?)value; break;
				case 2: StartType = (RankingEventStartType)value; break;
				case 3: ImageId = (int)value; break;
				case 4: Name = (string)value; break;
				case 5: LeagueName = (string)value; break;
				case 6: Description = (string)value; break;
				case 7: RequiredPoints = (long[])value; break;
				case 8: Conditions = (PointAcquisitionCondition[])value; break;
				case 9: PointRewards = (RankingEventPointReward[])value; break;
				case 10: RankingRewards = (RankingEventRankingReward[])value; break;
				case 11: IsTimeAttack = (bool?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
				case 0: Category = (EventCategory)(int)value; break;
				case 1: EventType = (RankingEventType?)(int?)value; break;
				case 2: StartType = (RankingEventStartType)(int)value; break;
				case 3: ImageId = (int)value; break;
				case 11: IsTimeAttack = (bool?)value; break;
			}
		}

		private MasterRepository MasterRepository { get { return _masters; } }

		/// <summary>
		/// Stores the repository for GetAvailableEventInfo and forwards it to the point-reward and
		/// ranking-reward arrays when they are not null.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (PointRewards != null) {
				PointRewards.SetRepository(repository);
			}
			if (RankingRewards != null) {
				RankingRewards.SetRepository(repository);
			}
		}
	}
}
