/*
 * Is the Collaboration variant of LoginBonusMaster: it reports that kind through Discriminator and
 * adds a LoginBonusFixedRewards block to the inherited id, enable flag, order, name and image id.
 * Its registration uses MergedChildTypeInfo with six indexed fields, covering both the inherited
 * properties and its own, plus an extra integer argument. SetRepository stores the repository in
 * the inherited _masters field and passes it on to FixedRewards when that is set.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class LoginBonusMasterCollaboration : LoginBonusMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override LoginBonusMasterType Discriminator { get { return LoginBonusMasterType.Collaboration; } }

		public LoginBonusFixedRewards FixedRewards { get; set; }

	
		public LoginBonusMasterCollaboration() {}


		public LoginBonusMasterCollaboration(int id, bool isEnable, int order, string name, int imageId, LoginBonusFixedRewards fixedRewards)
		{
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
			// FixedRewards is deep-cloned, and the copy constructor routes through here, so a copy
			// shares no reward data with its source. The other constructor parameters are ints, a
			// bool and a string.
			if (fixedRewards != null) FixedRewards = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(fixedRewards);
		}


		public LoginBonusMasterCollaboration(LoginBonusMasterCollaboration x)
			: this(
				x.Id,
				x.IsEnable,
				x.Order,
				x.Name,
				x.ImageId,
				x.FixedRewards) {}


		static LoginBonusMasterCollaboration()
		{
			// Field indexes 0 to 5 here match the cases in Get and Set, so adding or reordering a
			// field means changing all three together.
			TypeRepository.Register(typeof(LoginBonusMasterCollaboration), new MergedChildTypeInfo(typeof(LoginBonusMasterCollaboration), new[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(bool), "is_enable", 1), new RecordFieldInfo(typeof(int), "order", 2), new RecordFieldInfo(typeof(string), "name", 3), new RecordFieldInfo(typeof(int), "image_id", 4), new RecordFieldInfo(typeof(LoginBonusFixedRewards), "fixed_rewards", 5)}, -2059666391, New, (int)7, null));
		}


		private static LoginBonusMasterCollaboration New()
		{
			return new LoginBonusMasterCollaboration();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return Id;
				case (int)1:
					return IsEnable;
				case (int)2:
					return Order;
				case (int)3:
					return Name;
				case (int)4:
					return ImageId;
				case (int)5:
					return FixedRewards;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					Id = (int)value;
					break;
				case (int)1:
					IsEnable = (bool)value;
					break;
				case (int)2:
					Order = (int)value;
					break;
				case (int)3:
					Name = (string)value;
					break;
				case (int)4:
					ImageId = (int)value;
					break;
				case (int)5:
					FixedRewards = (LoginBonusFixedRewards)value;
					break;
			}
		}


		 void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (FixedRewards != null) FixedRewards.SetRepository(repository);
		}
	}
}
