using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public abstract partial class LoginBonusMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository> {
		protected MasterRepository _masters;

		public virtual LoginBonusMasterType Discriminator { get; }
	}

	public abstract partial class LoginBonusMaster {
		public LoginBonusMaster() { }
		
		public LoginBonusMaster(int id, bool isEnable, int order, string name, int imageId) {
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
		}
		
		public LoginBonusMaster(LoginBonusMaster x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId) { }
	}
	
	public abstract partial class LoginBonusMaster {
		static LoginBonusMaster() {
			Type baseType = typeof(LoginBonusMaster);
			IEnumerable<Type> subTypes = new [] {
				typeof(LoginBonusMasterFirstTimeDaily),
				typeof(LoginBonusMasterNormalDaily),
				typeof(LoginBonusMasterLimited),
				typeof(LoginBonusMasterOnlyOnceLimited),
				typeof(LoginBonusMasterOnlyOnceAfterLastAccess),
				typeof(LoginBonusMasterCollaboration),
			};
			TypeRepository.Register(baseType, new MergedBaseTypeInfo(typeof(LoginBonusMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(bool), "is_enable", 1),
				new RecordFieldInfo(typeof(int), "order", 2),
				new RecordFieldInfo(typeof(string), "name", 3),
				new RecordFieldInfo(typeof(int), "image_id", 4),
			}, 318393130, subTypes, null));
		}
		
		private static LoginBonusMaster New() {
			return null;
		}
		
		public int Id { get; set; }
		
		public bool IsEnable { get; set; }
		
		public int Order { get; set; }
		
		public string Name { get; set; }
		
		public int ImageId { get; set; }
		
		object IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Id;
			case 1: return IsEnable;
			case 2: return Order;
			case 3: return Name;
			case 4: return ImageId;
			}
			return null;
		}
		
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: IsEnable = (bool)value; break;
			case 2: Order = (int)value; break;
			case 3: Name = (string)value; break;
			case 4: ImageId = (int)value; break;
			}
		}
		
		Identity IIdentifiable.Id => (Identity)Id;
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
		}
	}
	
	public partial class LoginBonusMasterLimited : LoginBonusMaster, ILoginBonusFixedRewards, IRecordAccessor, IDependent<MasterRepository> {
		public LoginBonusMasterLimited() { }
		
		public LoginBonusMasterLimited(int id, bool isEnable, int order, string name, int imageId, int? bannerId, Period period, IEnumerable<RewardPlan> rewards, int characterImageId, string characterName, IEnumerable<DramaMessage> messages) {
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
			BannerId = bannerId;
			if (period != null) Period = period.DeepClone();
			if (rewards != null) Rewards = rewards.Select(a=>a.DeepClone()).ToArray();
			CharacterImageId = characterImageId;
			CharacterName = characterName;
			if (messages != null) Messages = messages.Select(a=>a.DeepClone()).ToArray();
		}
		
		public LoginBonusMasterLimited(LoginBonusMasterLimited x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId, x.BannerId, x.Period, x.Rewards, x.CharacterImageId, x.CharacterName, x.Messages) { }
	}
	
	public partial class LoginBonusMasterLimited {
		public override LoginBonusMasterType Discriminator => LoginBonusMasterType.Limited;
	}
	
	public partial class LoginBonusMasterLimited {
		static LoginBonusMasterLimited() {
			TypeRepository.Register(typeof(LoginBonusMasterLimited), new MergedChildTypeInfo(typeof(LoginBonusMasterLimited), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(bool), "is_enable", 1),
				new RecordFieldInfo(typeof(int), "order", 2),
				new RecordFieldInfo(typeof(string), "name", 3),
				new RecordFieldInfo(typeof(int), "image_id", 4),
				new RecordFieldInfo(typeof(System.Nullable<int>), "banner_id", 5),
				new RecordFieldInfo(typeof(Period), "period", 6),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 7),
				new RecordFieldInfo(typeof(int), "character_image_id", 8),
				new RecordFieldInfo(typeof(string), "character_name", 9),
				new RecordFieldInfo(typeof(DramaMessage[]), "messages", 10),
			}, 2050823852, New, new int?(3), null));
		}
		
		private static LoginBonusMasterLimited New() {
			return new LoginBonusMasterLimited();
		}
		
		public int? BannerId { get; set; }
		
		public Period Period { get; set; }
		
		public RewardPlan[] Rewards { get; set; }
		
		public int CharacterImageId { get; set; }
		
		public string CharacterName { get; set; }
		
		public DramaMessage[] Messages { get; set; }
		
		object IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Id;
			case 1: return IsEnable;
			case 2: return Order;
			case 3: return Name;
			case 4: return ImageId;
			case 5: return BannerId;
			case 6: return Period;
			case 7: return Rewards;
			case 8: return CharacterImageId;
			case 9: return CharacterName;
			case 10: return Messages;
			}
			return null;
		}
		
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: IsEnable = (bool)value; break;
			case 2: Order = (int)value; break;
			case 3: Name = (string)value; break;
			case 4: ImageId = (int)value; break;
			case 5: BannerId = (int?)value; break;
			case 6: Period = (Period)value; break;
			case 7: Rewards = (RewardPlan[])value; break;
			case 8: CharacterImageId = (int)value; break;
			case 9: CharacterName = (string)value; break;
			case 10: Messages = (DramaMessage[])value; break;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Rewards != null) Rewards.SetRepository(repository);
		}
	}
	
	public partial class LoginBonusMasterOnlyOnceLimited : LoginBonusMaster, ILoginBonusFixedRewards, IRecordAccessor, IDependent<MasterRepository> {
		public LoginBonusMasterOnlyOnceLimited() { }
		
		public LoginBonusMasterOnlyOnceLimited(int id, bool isEnable, int order, string name, int imageId, int? bannerId, Period period, IEnumerable<RewardPlan> rewards, int characterImageId, string characterName, IEnumerable<DramaMessage> messages) {
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
			BannerId = bannerId;
			if (period != null) Period = period.DeepClone();
			if (rewards != null) Rewards = rewards.Select(a=>a.DeepClone()).ToArray();
			CharacterImageId = characterImageId;
			CharacterName = characterName;
			if (messages != null) Messages = messages.Select(a=>a.DeepClone()).ToArray();
		}
		
		public LoginBonusMasterOnlyOnceLimited(LoginBonusMasterOnlyOnceLimited x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId, x.BannerId, x.Period, x.Rewards, x.CharacterImageId, x.CharacterName, x.Messages) { }
	}
	
	public partial class LoginBonusMasterOnlyOnceLimited {
		public override LoginBonusMasterType Discriminator => LoginBonusMasterType.OnlyOnceLimited;
	}
	
	public partial class LoginBonusMasterOnlyOnceLimited {
		static LoginBonusMasterOnlyOnceLimited() {
			TypeRepository.Register(typeof(LoginBonusMasterOnlyOnceLimited), new MergedChildTypeInfo(typeof(LoginBonusMasterOnlyOnceLimited), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(bool), "is_enable", 1),
				new RecordFieldInfo(typeof(int), "order", 2),
				new RecordFieldInfo(typeof(string), "name", 3),
				new RecordFieldInfo(typeof(int), "image_id", 4),
				new RecordFieldInfo(typeof(System.Nullable<int>), "banner_id", 5),
				new RecordFieldInfo(typeof(Period), "period", 6),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 7),
				new RecordFieldInfo(typeof(int), "character_image_id", 8),
				new RecordFieldInfo(typeof(string), "character_name", 9),
				new RecordFieldInfo(typeof(DramaMessage[]), "messages", 10),
			}, -1277468367, New, new int?(4), null));
		}
		
		private static LoginBonusMasterOnlyOnceLimited New() {
			return new LoginBonusMasterOnlyOnceLimited();
		}
		
		public int? BannerId { get; set; }
		
		public Period Period { get; set; }
		
		public RewardPlan[] Rewards { get; set; }
		
		public int CharacterImageId { get; set; }
		
		public string CharacterName { get; set; }
		
		public DramaMessage[] Messages { get; set; }
		
		object IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Id;
			case 1: return IsEnable;
			case 2: return Order;
			case 3: return Name;
			case 4: return ImageId;
			case 5: return BannerId;
			case 6: return Period;
			case 7: return Rewards;
			case 8: return CharacterImageId;
			case 9: return CharacterName;
			case 10: return Messages;
			}
			return null;
		}
		
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: IsEnable = (bool)value; break;
			case 2: Order = (int)value; break;
			case 3: Name = (string)value; break;
			case 4: ImageId = (int)value; break;
			case 5: BannerId = (int?)value; break;
			case 6: Period = (Period)value; break;
			case 7: Rewards = (RewardPlan[])value; break;
			case 8: CharacterImageId = (int)value; break;
			case 9: CharacterName = (string)value; break;
			case 10: Messages = (DramaMessage[])value; break;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Rewards != null) Rewards.SetRepository(repository);
		}
	}
	
	public partial class LoginBonusMasterOnlyOnceAfterLastAccess : LoginBonusMaster, ILoginBonusFixedRewards, IRecordAccessor, IDependent<MasterRepository> {
		public LoginBonusMasterOnlyOnceAfterLastAccess() { }
		
		public LoginBonusMasterOnlyOnceAfterLastAccess(int id, bool isEnable, int order, string name, int imageId, int secondsAfterLastAccess, IEnumerable<RewardPlan> rewards, int characterImageId, string characterName, IEnumerable<DramaMessage> messages, string pushNotificationTitle) {
			Id = id;
			IsEnable = isEnable;
			Order = order;
			Name = name;
			ImageId = imageId;
			SecondsAfterLastAccess = secondsAfterLastAccess;
			if (rewards != null) Rewards = rewards.Select(a=>a.DeepClone()).ToArray();
			CharacterImageId = characterImageId;
			CharacterName = characterName;
			if (messages != null) Messages = messages.Select(a=>a.DeepClone()).ToArray();
			PushNotificationTitle = pushNotificationTitle;
		}
		
		public LoginBonusMasterOnlyOnceAfterLastAccess(LoginBonusMasterOnlyOnceAfterLastAccess x) : this(x.Id, x.IsEnable, x.Order, x.Name, x.ImageId, x.SecondsAfterLastAccess, x.Rewards, x.CharacterImageId, x.CharacterName, x.Messages, x.PushNotificationTitle) { }
	}
	
	public partial class LoginBonusMasterOnlyOnceAfterLastAccess {
		public override LoginBonusMasterType Discriminator => LoginBonusMasterType.OnlyOnceAfterLastAccess;
	}
	
	public partial class LoginBonusMasterOnlyOnceAfterLastAccess {
		static LoginBonusMasterOnlyOnceAfterLastAccess() {
			TypeRepository.Register(typeof(LoginBonusMasterOnlyOnceAfterLastAccess), new MergedChildTypeInfo(typeof(LoginBonusMasterOnlyOnceAfterLastAccess), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(bool), "is_enable", 1),
				new RecordFieldInfo(typeof(int), "order", 2),
				new RecordFieldInfo(typeof(string), "name", 3),
				new RecordFieldInfo(typeof(int), "image_id", 4),
				new RecordFieldInfo(typeof(int), "seconds_after_last_access", 5),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6),
				new RecordFieldInfo(typeof(int), "character_image_id", 7),
				new RecordFieldInfo(typeof(string), "character_name", 8),
				new RecordFieldInfo(typeof(DramaMessage[]), "messages", 9),
				new RecordFieldInfo(typeof(string), "push_notification_title", 10),
			}, -1565894351, New, new int?(6), null));
		}
		
		private static LoginBonusMasterOnlyOnceAfterLastAccess New() {
			return new LoginBonusMasterOnlyOnceAfterLastAccess();
		}
		
		public int SecondsAfterLastAccess { get; set; }
		
		public RewardPlan[] Rewards { get; set; }
		
		public int CharacterImageId { get; set; }
		
		public string CharacterName { get; set; }
		
		public DramaMessage[] Messages { get; set; }
		
		public string PushNotificationTitle { get; set; }
		
		object IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Id;
			case 1: return IsEnable;
			case 2: return Order;
			case 3: return Name;
			case 4: return ImageId;
			case 5: return SecondsAfterLastAccess;
			case 6: return Rewards;
			case 7: return CharacterImageId;
			case 8: return CharacterName;
			case 9: return Messages;
			case 10: return PushNotificationTitle;
			}
			return null;
		}
		
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: IsEnable = (bool)value; break;
			case 2: Order = (int)value; break;
			case 3: Name = (string)value; break;
			case 4: ImageId = (int)value; break;
			case 5: SecondsAfterLastAccess = (int)value; break;
			case 6: Rewards = (RewardPlan[])value; break;
			case 7: CharacterImageId = (int)value; break;
			case 8: CharacterName = (string)value; break;
			case 9: Messages = (DramaMessage[])value; break;
			case 10: PushNotificationTitle = (string)value; break;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Rewards != null) Rewards.SetRepository(repository);
		}
	}
}
