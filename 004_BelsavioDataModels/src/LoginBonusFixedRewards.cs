/*
 * Groups reward plans, a character image id and name, and drama messages, registered with
 * TypeRepository as four indexed fields. The constructors deep-clone both arrays element by
 * element, so a copy shares no RewardPlan or DramaMessage instances with its source. SetRepository
 * keeps the MasterRepository in _masters and forwards it to the rewards array only; Messages does
 * not receive it here.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class LoginBonusFixedRewards : IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public RewardPlan[] Rewards { get; set; }

		public int CharacterImageId { get; set; }

		public string CharacterName { get; set; }

		public DramaMessage[] Messages { get; set; }

	
		public LoginBonusFixedRewards() {}


		public LoginBonusFixedRewards(System.Collections.Generic.IEnumerable<RewardPlan> rewards, int characterImageId, string characterName, System.Collections.Generic.IEnumerable<DramaMessage> messages)
		{
			// A null rewards sequence leaves Rewards null, which SetRepository checks before
			// forwarding; an empty sequence yields an empty array.
			if (rewards != null) Rewards = rewards.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray();
			CharacterImageId = characterImageId;
			CharacterName = characterName;
			if (messages != null) Messages = messages.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray();
		}


		public LoginBonusFixedRewards(LoginBonusFixedRewards x)
			: this(
				x.Rewards,
				x.CharacterImageId,
				x.CharacterName,
				x.Messages) {}


		static LoginBonusFixedRewards()
		{
			TypeRepository.Register(typeof(LoginBonusFixedRewards), new ComplexTypeInfo(typeof(LoginBonusFixedRewards), new[]{new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0), new RecordFieldInfo(typeof(int), "character_image_id", 1), new RecordFieldInfo(typeof(string), "character_name", 2), new RecordFieldInfo(typeof(DramaMessage[]), "messages", 3)}, -1370502873, New, null));
		}


		private static LoginBonusFixedRewards New()
		{
			return new LoginBonusFixedRewards();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return Rewards;
				case (int)1:
					return CharacterImageId;
				case (int)2:
					return CharacterName;
				case (int)3:
					return Messages;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					// Set stores arrays without cloning them and without forwarding the
					// repository. If Rewards is replaced after SetRepository, the new array lacks
					// the repository until SetRepository runs again.
					Rewards = (RewardPlan[])value;
					break;
				case (int)1:
					CharacterImageId = (int)value;
					break;
				case (int)2:
					CharacterName = (string)value;
					break;
				case (int)3:
					Messages = (DramaMessage[])value;
					break;
			}
		}


		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Rewards != null) Rewards.SetRepository(repository);
		}
	}
}
