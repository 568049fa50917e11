/*
 * Alliance level master row: required exp, member cap and help reward image come from the record,
 * while Level and the level's starting exp are filled in later by Resolve from the row's position
 * and its predecessor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class AllianceLevelMaster : IRecordAccessor
	{
		public int Level { get; private set; }
		public long CurrentLevelExp { get; private set; }

		/// <summary>
		/// Sets the level number and starts this level at the previous row's RequiredExp; with no
		/// previous row, or a null RequiredExp there, it starts at 0. Example: prev.RequiredExp 100
		/// gives CurrentLevelExp 100.
		/// </summary>
		internal void Resolve(int level, AllianceLevelMaster prev)
		{
			Level = level;
			CurrentLevelExp = prev?.RequiredExp ?? 0;
		}
		
		public long? RequiredExp { get; set; }
		public int MaxAllianceMembers { get; set; }
		public int HelpRewardImageId { get; set; }

public AllianceLevelMaster()
		{
		}
		public AllianceLevelMaster(long? requiredExp, int maxAllianceMembers, int helpRewardImageId)
		{
			RequiredExp = requiredExp;
			MaxAllianceMembers = maxAllianceMembers;
			HelpRewardImageId = helpRewardImageId;
		}
		public AllianceLevelMaster(AllianceLevelMaster x) : this(x.RequiredExp, x.MaxAllianceMembers, x.HelpRewardImageId)
		{
		}

		static AllianceLevelMaster()
		{
			// Only the three stored fields are registered; Level and CurrentLevelExp are not.
			TypeRepository.Register(typeof(AllianceLevelMaster), new ComplexTypeInfo(typeof(AllianceLevelMaster), new []{new RecordFieldInfo(typeof (long?), "required_exp", 0), new RecordFieldInfo(typeof (int), "max_alliance_members", 1), new RecordFieldInfo(typeof (int), "help_reward_image_id", 2)}, 1620093470, New));
		}
		private static AllianceLevelMaster New() => new AllianceLevelMaster();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return RequiredExp;
				case 1: return MaxAllianceMembers;
				case 2: return HelpRewardImageId;
			}

			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: RequiredExp = (long?)value; break;
				case 1: MaxAllianceMembers = (int)value; break;
				case 2: HelpRewardImageId = (int)value; break;
			}
		}
	}

}
