/*
 * Abstract base for every notification kind: New turns a NotificationType discriminator into an
 * empty concrete subclass, and the static constructor registers the four shared fields together
 * with the seven subtypes as one merged base type. The index accessors cover only those four base
 * fields (0–3). The master repository arrives through SetRepository and is exposed to subclasses
 * via the protected MasterRepository property. Subclasses override IsEmphasized,
 * GetDisplayImageIdOrDefault and Discriminator to change the defaults set here.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public abstract class Notification
		: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
		, IDependent<MasterRepository>
	{
		/// <summary>
		/// Stays null until SetRepository is called, so subclass code that reads MasterRepository
		/// before injection gets null.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// IsLocal, RelatedJob, VoiceId and IsVibrate are not part of the registered schema, so the
		/// index-based Get/Set and GetNumber/SetNumber never read or write them.
		/// </summary>
		public bool IsLocal { get; set; }
		public Job RelatedJob { get; set; }
		public int VoiceId { get; set; }
		public bool IsVibrate { get; set; }

		public virtual bool IsEmphasized => false;
		public virtual int? GetDisplayImageIdOrDefault() => default(int?);
		public virtual NotificationType Discriminator => NotificationType.Information;

		public int Id { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public NotificationSoundType NotificationSoundType { get; set; }

		public Notification() { }
		public Notification(int id, string title, string description, NotificationSoundType notificationSoundType)
		{
			this.Id = id;
			this.Title = title;
			this.Description = description;
			this.NotificationSoundType = notificationSoundType;
		}

		/// <summary>
		/// Returns a new, empty instance whose fields are filled in later. Any discriminator not
		/// listed, such as an integer cast to NotificationType that matches no member, falls
		/// through and produces a NotificationInformation.
		/// </summary>
		public static Notification New(NotificationType disc)
		{
			switch (disc)
			{
				case NotificationType.Information: return new NotificationInformation();
				case NotificationType.Alert: return new NotificationAlert();
				case NotificationType.MemorialTitle: return new NotificationMemorialTitle();
				case NotificationType.WorldNews: return new NotificationWorldNews();
				case NotificationType.ImportantWorldNews: return new NotificationImportantWorldNews();
				case NotificationType.Emphasis: return new NotificationEmphasis();
				case NotificationType.AllianceGift: return new NotificationAllianceGift();
			}

			return new NotificationInformation();
		}

		static Notification()
		{
			var type = typeof(Notification);
			// Holds the same seven concrete types that New can create.
			var subtypes = new Type[] { typeof(NotificationInformation), typeof(NotificationAlert), typeof(NotificationMemorialTitle), typeof(NotificationWorldNews), typeof(NotificationImportantWorldNews), typeof(NotificationEmphasis), typeof(NotificationAllianceGift) };

			TypeRepository.Register(type, new MergedBaseTypeInfo(type, new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "title", 1, false),
				new RecordFieldInfo(typeof(string), "description", 2, false),
				new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3, true),
			}, 550864528, subtypes));

		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Title;
				case 2: return Description;
				case 3: return NotificationSoundType;
				default: return null;
			}
		}

		/// <summary>
		/// The enum is handed out as its underlying int. Indexes 1 and 2 are strings and have no
		/// numeric form.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 3: return (int)NotificationSoundType;
			}

			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.Title = (string)value; break;
				case 2: this.Description = (string)value; break;
				case 3: this.NotificationSoundType = (NotificationSoundType)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Id = value; break;
				// Converts Number to int and then casts it to the enum without a range check, so a
				// value that matches no NotificationSoundType member is stored as it is.
				case 3: this.NotificationSoundType = (NotificationSoundType)(int)value; break;
			}
		}
		/// <summary>
		/// The identity is derived from the integer Id, so two notifications with the same Id share
		/// an identity.
		/// </summary>
		Identity IIdentifiable.Id => this.Id.ToIdentity();
		protected MasterRepository MasterRepository => _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
}
