/*
 * World-news notification record that has only the four shared fields and reports itself as
 * emphasized. Its static constructor registers that four-field layout and a factory with the
 * reflection repository. The accessor switches answer to the same positions 0 to 3, so generic
 * code can fill an instance field by field.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class NotificationWorldNews : Notification
		, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// There is no image override, so this kind never supplies its own display image.
		/// </summary>
		public override bool IsEmphasized => true;
		public override NotificationType Discriminator => NotificationType.WorldNews;

		static NotificationWorldNews()
		{
			// Runs once, when the type is first used; the array order defines indices 0 to 3 for
			// the switches below.
			TypeRepository.Register(
				typeof(NotificationWorldNews),
				new MergedChildTypeInfo(
				typeof(NotificationWorldNews),
				new[] {
					new RecordFieldInfo(typeof(int), @"id", 0, true),
					new RecordFieldInfo(typeof(string), @"title", 1, false),
					new RecordFieldInfo(typeof(string), @"description", 2, false),
					new RecordFieldInfo(typeof(NotificationSoundType), @"notification_sound_type", 3, true),
				},
				1260719741,
				() => new NotificationWorldNews(),
				3,
				null
				)
			);
		}

		public NotificationWorldNews() { }
		public NotificationWorldNews(int id, string title, string description, NotificationSoundType notificationSoundType)
		{
			this.Id = id;
			this.Title = title;
			this.Description = description;
			this.NotificationSoundType = notificationSoundType;
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.Title;
				case 2: return this.Description;
				case 3: return this.NotificationSoundType;
				default: return null;
			}
		}
		/// <summary>
		/// Only the id and the sound type are numeric; the title and description indices yield the
		/// default Number.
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
		/// A mismatched boxed type throws on the cast, and index 4 or above is ignored because this
		/// layout has no fifth field.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = ((int)(value)); break;
				case 1: this.Title = (string)(value); break;
				case 2: this.Description = (string)(value); break;
				case 3: this.NotificationSoundType = ((NotificationSoundType)(value)); break;
			}
		}
		/// <summary>
		/// The enum is restored with an unchecked cast, so ints with no named member are kept.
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
