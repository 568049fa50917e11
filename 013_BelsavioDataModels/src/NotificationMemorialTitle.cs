/*
 * Memorial-title notification record whose fifth field is a MemorialTitleOutline object instead of
 * an image id, and which reports itself as emphasized. The static constructor registers that
 * five-field layout with the reflection repository. Because field 4 is not a number, the numeric
 * accessors handle only the id and the sound type, while Get and Set handle all five positions.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationMemorialTitle : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		public override bool IsEmphasized => true;
		/// <summary>
		/// There is no image override here, so the display image falls back to the base class
		/// behavior.
		/// </summary>
		public override NotificationType Discriminator => NotificationType.MemorialTitle;
		public MemorialTitleOutline MemorialTitle { get; set; }

		static NotificationMemorialTitle()
		{
			// Registered on first use of the type; position 4 is declared with the outline type,
			// which the Set cast below relies on.
			TypeRepository.Register(
				typeof(NotificationMemorialTitle),
				new MergedChildTypeInfo(
				typeof(NotificationMemorialTitle),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
					new RecordFieldInfo(typeof(MemorialTitleOutline), @"memorial_title", 4, false),
				},
				-42417364,
				() => new NotificationMemorialTitle(),
				2,
				null
				)
			);
		}

		public NotificationMemorialTitle() { }
		public NotificationMemorialTitle(int id, string title, string description, NotificationSoundType notificationSoundType, MemorialTitleOutline memorialTitle)
		{
			this.Id = id;
			this.Title = title;
			this.Description = description;
			this.NotificationSoundType = notificationSoundType;
			this.MemorialTitle = memorialTitle;
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.Title;
				case 2: return this.Description;
				case 3: return this.NotificationSoundType;
				case 4: return this.MemorialTitle;
				default: return null;
			}
		}
		/// <summary>
		/// Index 4 is missing because the outline is an object; asking for it returns the default
		/// Number just like the string fields.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 3: return unchecked((int)this.NotificationSoundType);
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}
		/// <summary>
		/// The cast at 4 throws if the value is not a MemorialTitleOutline; an index outside 0 to 4
		/// is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = ((int)(value)); break;
				case 1: this.Title = (string)(value); break;
				case 2: this.Description = (string)(value); break;
				case 3: this.NotificationSoundType = ((NotificationSoundType)(value)); break;
				case 4: this.MemorialTitle = ((MemorialTitleOutline)(value)); break;
			}
		}
		/// <summary>
		/// Only the id and the sound type arrive by number; the outline is always set through the
		/// object Set path.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.Id = ((int)(value)); break;
				case 3: this.NotificationSoundType = unchecked((NotificationSoundType)(int)value); break;
			}
		}

	}

}
