/*
 * Models the normal-daily kind of login bonus master. Its layout matches the first-time-daily
 * variant: the LoginBonusMaster base fields plus a daily rewards array, registered as six indexed
 * fields under its own merged child type. Get and Set give access by index. SetRepository stores
 * the master repository and passes it to the rewards array, so rewards assigned afterwards miss it
 * until SetRepository is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class LoginBonusMasterNormalDaily : LoginBonusMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override LoginBonusMasterType Discriminator
		{
			get
			{
				return LoginBonusMasterType.NormalDaily;
			}
		}
		public DailyReward[] DailyRewards { get; set; }

		public LoginBonusMasterNormalDaily()
		{
		}

		/// <summary>
		/// Each reward is deep-cloned into a fresh array, so the caller's sequence and items stay
		/// independent of this object. A null dailyRewards leaves the property null.
		/// </summary>
		public LoginBonusMasterNormalDaily(Int32 id, Boolean isEnable, Int32 order, String name, Int32 imageId, IEnumerable<DailyReward> dailyRewards)
		{
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
			if (dailyRewards != null)
				DailyRewards = dailyRewards.Select(a => a.DeepClone()).ToArray();
		}
		
		/// <summary>
		/// Going through the field constructor means the copy gets its own cloned rewards rather
		/// than x's array.
		/// </summary>
		public LoginBonusMasterNormalDaily(LoginBonusMasterNormalDaily x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId, x.DailyRewards) { }

		static LoginBonusMasterNormalDaily()
		{
			// daily_rewards sits at index 5 after the five base fields. Get and Set must use the
			// same numbering.
			TypeRepository.Register(typeof(LoginBonusMasterNormalDaily), new MergedChildTypeInfo(typeof(LoginBonusMasterNormalDaily), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(Boolean), "is_enable", 1), new RecordFieldInfo(typeof(Int32), "order", 2), new RecordFieldInfo(typeof(String), "name", 3), new RecordFieldInfo(typeof(Int32), "image_id", 4), new RecordFieldInfo(typeof(DailyReward[]), "daily_rewards", 5) }, 244350976, () => new LoginBonusMasterNormalDaily(), 2));
		}

		private static LoginBonusMasterNormalDaily New() { return new LoginBonusMasterNormalDaily(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return Id; }
				case 1: { return IsEnable; }
				case 2: { return Order; }
				case 3: { return Name; }
				case 4: { return ImageId; }
				case 5: { return DailyRewards; }
				// An unknown index returns null.
				default: { return null; }
			}
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { Id = (Int32)value; return; }
				case 1: { IsEnable = (Boolean)value; return; }
				case 2: { Order = (Int32)value; return; }
				case 3: { Name = (String)value; return; }
				case 4: { ImageId = (Int32)value; return; }
				// The assigned array is stored by reference, unlike the cloning done in the
				// constructor. A value that is not a DailyReward[] throws an InvalidCastException.
				case 5: { DailyRewards = (DailyReward[])value; return; }
			}
		}
		/// <summary>
		/// Keeps the repository in the inherited _masters field and hands it to DailyRewards when
		/// the array is present.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (DailyRewards != null) DailyRewards.SetRepository(repository);
		}
	}
}
