/*
 * Emphasis notification record that carries an image id and always reports itself as emphasized.
 * Its static constructor registers a five-field table whose positions 0 to 4 are the same indices
 * the four accessor switches use. Reflection-driven code reads and writes the fields by those
 * positions, with numbers taking the GetNumber and SetNumber path and strings taking Get and Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationEmphasis : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Fixed to true for every instance, unlike the alert and information kinds, which keep the
		/// base class value.
		/// </summary>
		public override bool IsEmphasized => true;
		public override int? GetDisplayImageIdOrDefault() => ImageId;
		public override NotificationType Discriminator => NotificationType.Emphasis;
		public int ImageId { get; set; }

		static NotificationEmphasis()
		{
			// Registration happens once, on the first use of the type; the array order defines the
			// indices, so it must stay in step with every switch in this class.
			TypeRepository.Register(
				typeof(NotificationEmphasis),
				new MergedChildTypeInfo(
				typeof(NotificationEmphasis),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
					new RecordFieldInfo(typeof(int), @"image_id", 4, true),
				},
				-714098970,
				() => new NotificationEmphasis(),
				5,
				null
				)
			);
		}

		public NotificationEmphasis() { }
		public NotificationEmphasis(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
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
		/// The title and description at 1 and 2 are not numeric and yield the default Number; the
		/// sound enum goes out through an unchecked int cast.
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
		/// Mirrors GetNumber: the int is cast back to the enum without range checks, so an int with
		/// no named member is still stored.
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
