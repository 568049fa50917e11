/*
 * Holds one player's progress on a mission: the selection id, name, type, mission info, end date,
 * accumulated points and whether the reward was collected. A static constructor registers seven
 * indexed fields so that a serializer can create and fill instances. IsCompleted compares the
 * points with the completion threshold in Info. SetRepository stores the master repository and
 * passes it on to Info.
 */
using GeneratedCommon.Reflection;
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class PlayerMissionProgress
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// Completion is inclusive. With a RequiredPoint of 100, a Point of 100 or 120 counts as
		/// complete and 99 does not. It throws if Info or Info.Completion is null.
		/// </summary>
		public bool IsCompleted => Point >= Info.Completion.RequiredPoint;
		public int SelectionMasterId { get; set; }
		public string Name { get; set; }
		public int Type { get; set; }
		public PlayerMissionInfo Info { get; set; }
		public DateTimeOffset EndDate { get; set; }
		public long Point { get; set; }
		public bool IsCollected { get; set; }

		public PlayerMissionProgress() { }
		public PlayerMissionProgress(int selectionMasterId, string name, int type, PlayerMissionInfo info, DateTimeOffset endDate, long point, bool isCollected)
		{
			this.SelectionMasterId = selectionMasterId;
			this.Name = name;
			this.Type = type;
			this.Info = info;
			this.EndDate = endDate;
			this.Point = point;
			this.IsCollected = isCollected;
		}

		/// <summary>
		/// The flag is true for selection_master_id, type, point and is_collected, which are the
		/// same indexes (0, 2, 5, 6) that GetNumber and SetNumber handle.
		/// </summary>
		static PlayerMissionProgress()
		{
			TypeRepository.Register(typeof(PlayerMissionProgress), new ComplexTypeInfo(typeof(PlayerMissionProgress), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "selection_master_id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1, false),
				new RecordFieldInfo(typeof(int), "type", 2, true),
				new RecordFieldInfo(typeof(PlayerMissionInfo), "info", 3, false),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 4, false),
				new RecordFieldInfo(typeof(long), "point", 5, true),
				new RecordFieldInfo(typeof(bool), "is_collected", 6, true),
			}, key: -1817903351, factory: () => new PlayerMissionProgress()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return SelectionMasterId;
				case 1: return Name;
				case 2: return Type;
				case 3: return Info;
				// EndDate is boxed as a DateTimeOffset and has no numeric form.
				case 4: return EndDate;
				case 5: return Point;
				case 6: return IsCollected;
				default: return null;
			}
		}

		/// <summary>
		/// The bool IsCollected and the long Point are both returned as Number through Number's
		/// implicit conversions. Name, Info and EndDate yield default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return SelectionMasterId;
				case 2: return Type;
				case 5: return Point;
				case 6: return IsCollected;

				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.SelectionMasterId = (int)value; break;
				case 1: this.Name = (string)value; break;
				case 2: this.Type = (int)value; break;
				case 3: this.Info = (PlayerMissionInfo)value; break;
				case 4: this.EndDate = (DateTimeOffset)value; break;
				case 5: this.Point = (long)value; break;
				case 6: this.IsCollected = (bool)value; break;
			}
		}

		/// <summary>
		/// Assigning Number to int, long and bool fields relies on Number's implicit conversions.
		/// Indexes 1, 3 and 4 are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.SelectionMasterId = value; break;
				case 2: this.Type = value; break;
				case 5: this.Point = value; break;
				case 6: this.IsCollected = value; break;
			}
		}
		private MasterRepository MasterRepository => _masters;
		/// <summary>
		/// Only the Info present at call time receives the repository. An Info assigned afterwards
		/// is not given it unless SetRepository is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Info != null) Info.SetRepository(repository);
		}
	}
}
