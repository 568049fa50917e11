/*
 * Alert notification record that adds an image id to the shared notification fields and describes
 * itself to the reflection layer. The static constructor registers a field table whose positions 0
 * to 4 match the indices in the Get, Set, GetNumber and SetNumber switches. Generic code can
 * therefore read and write any field by position without knowing the concrete type.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationAlert : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Returns the alert's own ImageId as the display image, so an id of 0 comes back as 0 and
		/// never as null.
		/// </summary>
		public override int? GetDisplayImageIdOrDefault() => ImageId;
		public override NotificationType Discriminator => NotificationType.Alert;
		public int ImageId { get; set; }

		static NotificationAlert()
		{
			// A static constructor runs once, when the type is first touched, so this table is
			// only in the repository after some code has used NotificationAlert. The array order
			// fixes the field indices, so reordering it breaks the accessor switches below.
			TypeRepository.Register(
				typeof(NotificationAlert),
				new MergedChildTypeInfo(
				typeof(NotificationAlert),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
					new RecordFieldInfo(typeof(int), @"image_id", 4, true),
				},
				165212472,
				() => new NotificationAlert(),
				1,
				null
				)
			);
		}

		public NotificationAlert() { }
		public NotificationAlert(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
		{
			this.Id = id;
			this.Title = title;
			this.Description = description;
			this.NotificationSoundType = notificationSoundType;
			this.ImageId = imageId;
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.Title;
				case 2: return this.Description;
				case 3: return this.NotificationSoundType;
				case 4: return this.ImageId;
				default: return null;
			}
		}
		/// <summary>
		/// Only numeric fields are served here: the strings at 1 and 2 fall to the default Number,
		/// and the sound type is sent as its underlying int, so a value of 2 is read back as 2.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 3: return unchecked((int)this.NotificationSoundType);
				case 4: return this.ImageId;
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}
		/// <summary>
		/// Each cast unboxes, so a value of the wrong type throws InvalidCastException; an index
		/// outside 0 to 4 is silently ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = ((int)(value)); break;
				case 1: this.Title = (string)(value); break;
				case 2: this.Description = (string)(value); break;
				case 3: this.NotificationSoundType = ((NotificationSoundType)(value)); break;
				case 4: this.ImageId = ((int)(value)); break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.Id = ((int)(value)); break;
				case 3: this.NotificationSoundType = unchecked((NotificationSoundType)(int)value); break;
				case 4: this.ImageId = ((int)(value)); break;
			}
		}

	}

}
