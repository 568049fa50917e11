/*
 * Registers a master record that pairs an integer level with an array of voice strings and exposes
 * both by field index. Only the level, index 0, is flagged numeric, so it is the only field
 * GetNumber and SetNumber handle.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;

namespace Belsavio.DataModels
{
	/// <summary>[フレンドシップ係数のボイスレベル別ボイス範囲設定]のマスター定義
	/// </summary>
	public class FriendshipVoiceLevelRangeMaster : IRecordAccessor, IRecordNumberAccessor
	{
		public int Level { get; set; }
		public string[] Voices { get; set; }

		public FriendshipVoiceLevelRangeMaster()
		{
		}

		public FriendshipVoiceLevelRangeMaster(int level, string[] voices)
		{
			Level = level;
			Voices = voices;
		}

		static FriendshipVoiceLevelRangeMaster()
		{
			TypeRepository.Register(typeof(FriendshipVoiceLevelRangeMaster), new ComplexTypeInfo(typeof(FriendshipVoiceLevelRangeMaster), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "level", 0, true),
				new RecordFieldInfo(typeof(string[]), "voices", 1, false),
			}, 570953457, () => new FriendshipVoiceLevelRangeMaster(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return Level;
			case 1: return Voices;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if(index == 0)
				return (Number)Level;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: Level = (int)value; break;
			// Stores the caller's array reference, so later changes to that array show through
			// Voices.
			case 1: Voices = (string[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if(index != 0)
				return;
			Level = (int)value;
		}
	}
}
