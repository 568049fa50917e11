/*
 * Information notification record: the shared notification fields plus an image id, without an
 * emphasized override. Its static constructor registers a field table and a factory with the
 * reflection repository. The positions 0 to 4 in that table are the indices the Get, Set,
 * GetNumber and SetNumber switches answer to, so generic readers and writers can fill an instance
 * field by field.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationInformation : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Returns ImageId wrapped in a nullable, so 0 is reported as 0 rather than as no image.
		/// </summary>
		public override int? GetDisplayImageIdOrDefault() => ImageId;
		public override NotificationType Discriminator => NotificationType.Information;
		public int ImageId { get; set; }

		static NotificationInformation()
		{
			// The repository entry only exists once the type has been touched; the array order
			// must match the switch indices used below.
			TypeRepository.Register(
				typeof(NotificationInformation),
				new MergedChildTypeInfo(
				typeof(NotificationInformation),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
					new RecordFieldInfo(typeof(int), @"image_id", 4, true),
				},
				-1818676256,
				() => new NotificationInformation(),
				0,
				null
				)
			);
		}

		public NotificationInformation() { }
		public NotificationInformation(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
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
		/// Strings at 1 and 2 are not numbers and get the default Number; the sound enum is sent as
		/// its underlying int.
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
		/// A value of the wrong boxed type throws on the cast; indices other than 0 to 4 are
		/// ignored.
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
		/// <summary>
		/// Casts the int back to the enum unchecked, so an int with no named member is stored as
		/// is.
		/// </summary>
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
