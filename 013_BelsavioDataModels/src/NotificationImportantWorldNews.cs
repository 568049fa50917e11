/*
 * Important world-news notification record that carries an image id and reports itself as
 * emphasized. The static constructor hands the reflection repository a five-field description plus
 * a factory. Later code uses those field positions to drive the Get, Set, GetNumber and SetNumber
 * switches here, so the table and the switches must agree index for index.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationImportantWorldNews : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Always true, so these items take whatever emphasized handling the base class or its
		/// callers apply.
		/// </summary>
		public override bool IsEmphasized => true;
		/// <summary>
		/// Wraps the non-nullable ImageId, so the result is never null even when the id was left at
		/// 0.
		/// </summary>
		public override int? GetDisplayImageIdOrDefault() => ImageId;
		public override NotificationType Discriminator => NotificationType.ImportantWorldNews;
		public int ImageId { get; set; }

		static NotificationImportantWorldNews()
		{
			// Runs when the type is first accessed; until then this description is absent from the
			// repository. Field positions here are what the accessor switches below rely on.
			TypeRepository.Register(
				typeof(NotificationImportantWorldNews),
				new MergedChildTypeInfo(
				typeof(NotificationImportantWorldNews),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
					new RecordFieldInfo(typeof(int), @"image_id", 4, true),
				},
				539533435,
				() => new NotificationImportantWorldNews(),
				4,
				null
				)
			);
		}

		public NotificationImportantWorldNews() { }
		public NotificationImportantWorldNews(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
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
		/// Covers only id, sound type and image id; asking for index 1 or 2 returns the default
		/// Number rather than failing.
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
		/// Unboxing casts throw InvalidCastException on a mismatched type, and an unknown index
		/// changes nothing.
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
