/*
 * Notification subtype for an alliance gift that adds the id of an alliance gift master record to
 * the inherited id, title, description and sound type, and reports AllianceGift as its
 * discriminator. Fields are read and written by position through IRecordAccessor and are
 * registered with TypeRepository as a MergedChildTypeInfo. The gift record itself is looked up on
 * demand through a MasterRepository, which must first be handed in via IDependent.SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 同盟ギフト通知
	/// </summary>
	public partial class NotificationAllianceGift : Notification, global::GeneratedCommon.Reflection.IRecordAccessor
		, global::GeneratedCommon.IDependent<MasterRepository>
	{
		public override Belsavio.DataModels.NotificationType Discriminator { get { return Belsavio.DataModels.NotificationType.AllianceGift; } }
		public int AllianceGiftMasterId { get; set; }

		public NotificationAllianceGift()
		{
		}

		public NotificationAllianceGift(int id, string title, string description, NotificationSoundType notificationSoundType, int allianceGiftMasterId)
		{
			Id = id;
			Title = title;
			Description = description;
			NotificationSoundType = notificationSoundType;
			AllianceGiftMasterId = allianceGiftMasterId;
		}

		public NotificationAllianceGift(NotificationAllianceGift x)
			: this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.AllianceGiftMasterId)
		{
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			// Positions 0–3 are the inherited Notification fields and position 4 is the gift id,
			// matching the table in the static constructor.
			switch (index)
			{
				case 0:return Id;
				case 1:return Title;
				case 2:return Description;
				case 3:return NotificationSoundType;
				case 4:return AllianceGiftMasterId;
				default:return null;
			}
		}

		/// <summary>
		/// [全フィールド情報] インデックスからフィールドを設定・取得します。
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			// Direct casts mean a null for an int or enum position throws, while a null title or
			// description is accepted; unknown positions are ignored.
			switch (index)
			{
				case 0:Id = (int)value;
					break;
				case 1:Title = (string)value;
					break;
				case 2:Description = (string)value;
					break;
				case 3:NotificationSoundType = (NotificationSoundType)value;
					break;
				case 4:AllianceGiftMasterId = (int)value;
					break;
			}
		}

		static NotificationAllianceGift()
		{
			TypeRepository.Register(typeof(NotificationAllianceGift), new MergedChildTypeInfo(
				typeof(NotificationAllianceGift),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(string), "title", 1),
					new RecordFieldInfo(typeof(string), "description", 2),
					new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
					new RecordFieldInfo(typeof(int), "alliance_gift_master_id", 4),
				},
				-338829558,
				New,
				6,
				null
			));
		}

		static object New()
		{
			return new NotificationAllianceGift();
		}

		/// <summary>
		/// 依存する部分のリポジトリを設定します。
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Must run before AllianceGiftMaster is read, because the getter has no other source
			// of master records.
			_masters = repository;
		}

		public global::Belsavio.DataModels.AllianceGiftMaster AllianceGiftMaster
		{
			get
			{
				// Calls the repository on every read and keeps nothing, so a repository set later
				// takes effect at once.
				return _masters.GetAllianceGift(AllianceGiftMasterId);
			}
		}
	}
}
