/*
 * Holds a level paired with a list of voice strings, registered under the wire names level and
 * voices so generic code can create it through New and reach its fields by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class FriendshipVoiceLevelRangeMaster : IRecordAccessor
	{
		static FriendshipVoiceLevelRangeMaster()
		{
			TypeRepository.Register(typeof(FriendshipVoiceLevelRangeMaster), new ComplexTypeInfo(typeof(FriendshipVoiceLevelRangeMaster), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "level", 0), new RecordFieldInfo(typeof(string[]), "voices", 1)}, 1206847135, New, null));
		}
		static object New()
		{
			return new FriendshipVoiceLevelRangeMaster();
		}
		
		
		public int Level { get; set; }

		public string[] Voices { get; set; }
		
 
		public FriendshipVoiceLevelRangeMaster(){}
		/// <summary>
		/// ToArray builds a new array, so later changes to the source sequence do not reach Voices;
		/// a null sequence keeps Voices null.
		/// </summary>
		public FriendshipVoiceLevelRangeMaster(int level, IEnumerable<string> voices)
		{
			Level = level;
			if(voices != null) Voices = voices.ToArray();
		}
		public FriendshipVoiceLevelRangeMaster(FriendshipVoiceLevelRangeMaster x) : this(x.Level, x.Voices) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Level;
				case 1: return this.Voices;
				default: return null;
			}
		}
		/// <summary>
		/// Set stores the given array itself without copying, and ignores indexes other than 0 and
		/// 1.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Level = (int)value;
				break;
				case 1: Voices = (string[])value;
				break;
			}
		}
	}
}
