/*
 * Describes a notification that points at an alliance gift master record, and exposes its five
 * fields by index so the serialization layer can read and write them without reflection. The
 * static constructor registers the field table; its indexes 0 to 4 match the cases in Get, Set,
 * GetNumber and SetNumber, and the fields flagged true are exactly the ones the number accessors
 * handle. A repository is handed in through SetRepository, and only after that can
 * AllianceGiftMaster resolve the stored id.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class NotificationAllianceGift : Notification, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override NotificationType Discriminator => NotificationType.AllianceGift;

		public int AllianceGiftMasterId { get; set; }

		public NotificationAllianceGift() { }

		public NotificationAllianceGift(int id, string title, string description, NotificationSoundType notificationSoundType, int allianceGiftMasterId)
		{
			Id = id;
			Title = title;
			Description = description;
			NotificationSoundType = notificationSoundType;
			AllianceGiftMasterId = allianceGiftMasterId;
		}

		static NotificationAllianceGift()
		{
			TypeRepository.Register(
				typeof(NotificationAllianceGift),
				new MergedChildTypeInfo(
					typeof(NotificationAllianceGift),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int), "id", 0, true),
						new RecordFieldInfo(typeof(string), "title", 1, false),
						new RecordFieldInfo(typeof(string), "description", 2, false),
						new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3, true),
						new RecordFieldInfo(typeof(int), "alliance_gift_master_id", 4, true),
					},
				-1319160273, () => new NotificationAllianceGift(), 6, null));
		}

		/// <summary>
		/// Unknown indexes yield null rather than throwing, so callers must keep to the registered
		/// range 0 to 4.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Title;
				case 2: return Description;
				case 3: return NotificationSoundType;
				case 4: return AllianceGiftMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// Only the integer-valued fields 0, 3 and 4 have numeric forms, and the enum is sent as
		/// its underlying int: a sound type whose value is 2 comes back as Number 2. Any other
		/// index returns the default Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 3: return (int)NotificationSoundType;
				case 4: return AllianceGiftMasterId;
				default: return default(Number);
			}
		}

		/// <summary>
		/// The casts unbox directly, so value must be the exact boxed type: a boxed long for Id
		/// throws, and null throws for the int and enum fields. Unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Title = (string)value; break;
				case 2: Description = (string)value; break;
				case 3: NotificationSoundType = (NotificationSoundType)value; break;
				case 4: AllianceGiftMasterId = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = value; break;
				// Reverses GetNumber's conversion by taking the Number to int first and then to
				// the enum.
				case 3: NotificationSoundType = (NotificationSoundType)(int)value; break;
				case 4: AllianceGiftMasterId = value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Looks the master up on every read, so it depends on SetRepository having run first.
		/// </summary>
		public AllianceGiftMaster AllianceGiftMaster => MasterRepository.GetAllianceGift(AllianceGiftMasterId);
	}
}
