/*
 * Holds one day's login reward with VIP points, a character and the drama messages for today and
 * tomorrow. The static constructor registers the six record fields with TypeRepository, along with
 * New as the factory. The IRecordAccessor members read and write those fields by the same indices,
 * so a reader can build an empty instance and fill it field by field. SetRepository then passes
 * the MasterRepository on to the reward.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
	public partial class DailyReward : IRecordAccessor, IDependent<MasterRepository> {
		protected MasterRepository _masters;

		/// <summary>
		/// Today's first message wins and tomorrow's first is the fallback; null comes back when
		/// both arrays are null or empty. E.g. Today empty and Tomorrow [a, b] gives a.
		/// </summary>
		public DramaMessage FirstDrama {
			get {
				if (TodayMessages?.Length > 0) {
					return TodayMessages[0];
				}
				if (TomorrowMessages?.Length > 0) {
					return TomorrowMessages[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Mirror of FirstDrama from the other end: tomorrow's last message wins over today's last,
		/// so Today [a, b] with Tomorrow null gives b.
		/// </summary>
		public DramaMessage LastDrama {
			get {
				if (TomorrowMessages?.Length > 0) {
					return TomorrowMessages[TomorrowMessages.Length - 1];
				}
				if (TodayMessages?.Length > 0) {
					return TodayMessages[TodayMessages.Length - 1];
				}
				return null;				
			}
		}

		/// <summary>
		/// Reads a missing value as 0, while record index 1 still exposes the raw nullable.
		/// </summary>
		public long VipPoint => VipPointInternal ?? 0;
	}

	public partial class DailyReward {
		public DailyReward() { }
		
		/// <summary>
		/// Null arguments leave their properties null; message sequences become new arrays whose
		/// elements each go through DeepClone.
		/// </summary>
		public DailyReward(RewardPlan reward, long? vipPointInternal, int characterImageId, string characterName, IEnumerable<DramaMessage> todayMessages, IEnumerable<DramaMessage> tomorrowMessages) {
			if (reward != null) Reward = reward.DeepClone();
			VipPointInternal = vipPointInternal;
			CharacterImageId = characterImageId;
			CharacterName = characterName;
			if (todayMessages != null) TodayMessages = todayMessages.Select(a=>a.DeepClone()).ToArray();
			if (tomorrowMessages != null) TomorrowMessages = tomorrowMessages.Select(a=>a.DeepClone()).ToArray();
		}
		
		public DailyReward(DailyReward x) : this(x.Reward, x.VipPointInternal, x.CharacterImageId, x.CharacterName, x.TodayMessages, x.TomorrowMessages) { }
	}
	
	public partial class DailyReward {
		static DailyReward() {
			TypeRepository.Register(typeof(DailyReward), new ComplexTypeInfo(typeof(DailyReward), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(RewardPlan), "reward", 0),
				new RecordFieldInfo(typeof(System.Nullable<long>), "vip_point", 1),
				new RecordFieldInfo(typeof(int), "character_image_id", 2),
				new RecordFieldInfo(typeof(string), "character_name", 3),
				new RecordFieldInfo(typeof(DramaMessage[]), "today_messages", 4),
				new RecordFieldInfo(typeof(DramaMessage[]), "tomorrow_messages", 5),
			}, 679590356, New, null));
		}
		
		private static DailyReward New() {
			return new DailyReward();
		}
		
		public RewardPlan Reward { get; set; }
		
		internal long? VipPointInternal { get; set; }
		
		public int CharacterImageId { get; set; }
		
		public string CharacterName { get; set; }
		
		public DramaMessage[] TodayMessages { get; set; }
		
		public DramaMessage[] TomorrowMessages { get; set; }
		
		object IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Reward;
			case 1: return VipPointInternal;
			case 2: return CharacterImageId;
			case 3: return CharacterName;
			case 4: return TodayMessages;
			case 5: return TomorrowMessages;
			}
			return null;
		}
		
		/// <summary>
		/// Unknown indices are ignored; a value of the wrong type, or null for CharacterImageId,
		/// throws on the cast.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Reward = (RewardPlan)value; break;
			case 1: VipPointInternal = (long?)value; break;
			case 2: CharacterImageId = (int)value; break;
			case 3: CharacterName = (string)value; break;
			case 4: TodayMessages = (DramaMessage[])value; break;
			case 5: TomorrowMessages = (DramaMessage[])value; break;
			}
		}
		
		/// <summary>
		/// Only Reward receives the repository; the message arrays are left alone.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Reward != null) Reward.SetRepository(repository);
		}
	}
}
