/*
 * Models the first-time-daily kind of login bonus master, adding an array of daily rewards to the
 * fields of the LoginBonusMaster base. It registers six indexed fields as a merged child type and
 * reads and writes them through IRecordAccessor. Through IDependent it receives a master
 * repository, keeps it in the inherited field and passes it on to the rewards array. A rewards
 * array assigned after SetRepository does not get the repository until SetRepository is called
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class LoginBonusMasterFirstTimeDaily : LoginBonusMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override LoginBonusMasterType Discriminator
		{
			get
			{
				return LoginBonusMasterType.FirstTimeDaily;
			}
		}
		public DailyReward[] DailyRewards { get; set; }

		public LoginBonusMasterFirstTimeDaily()
		{
		}

		/// <summary>
		/// dailyRewards is copied into a new array of deep clones, so neither the caller's
		/// collection nor its items are shared. A null dailyRewards leaves DailyRewards null.
		/// </summary>
		public LoginBonusMasterFirstTimeDaily(Int32 id, Boolean isEnable, Int32 order, String name, Int32 imageId, IEnumerable<DailyReward> dailyRewards)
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
		/// Because the copy passes through the field constructor, the copy's rewards array and its
		/// elements are separate from those of x.
		/// </summary>
		public LoginBonusMasterFirstTimeDaily(LoginBonusMasterFirstTimeDaily x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId, x.DailyRewards) { }

		static LoginBonusMasterFirstTimeDaily()
		{
			// Index 5 holds the rewards array. Indexes 0 to 4 are the base fields and must stay
			// aligned with the switches below.
			TypeRepository.Register(typeof(LoginBonusMasterFirstTimeDaily), new MergedChildTypeInfo(typeof(LoginBonusMasterFirstTimeDaily), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(Boolean), "is_enable", 1), new RecordFieldInfo(typeof(Int32), "order", 2), new RecordFieldInfo(typeof(String), "name", 3), new RecordFieldInfo(typeof(Int32), "image_id", 4), new RecordFieldInfo(typeof(DailyReward[]), "daily_rewards", 5) }, 2089832526, () => new LoginBonusMasterFirstTimeDaily(), 1));
		}

		private static LoginBonusMasterFirstTimeDaily New() { return new LoginBonusMasterFirstTimeDaily(); }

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
				// Indexes past 5 return null.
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
				// Set stores the array reference as given, without the cloning the constructor
				// does.
				case 5: { DailyRewards = (DailyReward[])value; return; }
			}
		}
		/// <summary>
		/// Stores the repository in the inherited _masters field and forwards it to the rewards
		/// array. The forwarding is skipped while DailyRewards is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (DailyRewards != null) DailyRewards.SetRepository(repository);
		}
	}
}
