/*
 * Adds an image id and a voice name to the loading-tip base for the drama-actor variant. It
 * registers six fields as a merged child type: the four base fields at indexes 0 to 3, then
 * image_id and voice_name. Because the class re-declares IRecordAccessor, its own Get and Set,
 * which cover all six indexes, replace the base implementation when these objects are reached
 * through the interface.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class LoadingTipsMasterDramaActor : LoadingTipsMaster, IRecordAccessor
	{
		public override LoadingTipsMasterType Discriminator
		{
			get
			{
				return LoadingTipsMasterType.DramaActor;
			}
		}
		public Int32 ImageId { get; set; }
		public String VoiceName { get; set; }

		public LoadingTipsMasterDramaActor()
		{
		}

		/// <summary>
		/// Assigns the base properties directly instead of chaining to the base constructor. Every
		/// value is stored as given.
		/// </summary>
		public LoadingTipsMasterDramaActor(Int32 id, String name, String description, Double? duration, Int32 imageId, String voiceName)
		{
			Id = id;
			Name = name;
			Description = description;
			Duration = duration;
			ImageId = imageId;
			VoiceName = voiceName;
		}
		
		/// <summary>
		/// Copies every field through the constructor above. All of them are value types or
		/// immutable strings, so nothing mutable is shared.
		/// </summary>
		public LoadingTipsMasterDramaActor(LoadingTipsMasterDramaActor x) : this(x.Id, x.Name, x.Description, x.Duration, x.ImageId, x.VoiceName) { }

		static LoadingTipsMasterDramaActor()
		{
			// Indexes 0 to 3 repeat the base layout. Any new field has to come after them and be
			// added to both switches.
			TypeRepository.Register(typeof(LoadingTipsMasterDramaActor), new MergedChildTypeInfo(typeof(LoadingTipsMasterDramaActor), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(String), "name", 1), new RecordFieldInfo(typeof(String), "description", 2), new RecordFieldInfo(typeof(Double?), "duration", 3), new RecordFieldInfo(typeof(Int32), "image_id", 4), new RecordFieldInfo(typeof(String), "voice_name", 5) }, 1840091520, () => new LoadingTipsMasterDramaActor(), 1));
		}

		private static LoadingTipsMasterDramaActor New() { return new LoadingTipsMasterDramaActor(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return Id; }
				case 1: { return Name; }
				case 2: { return Description; }
				case 3: { return Duration; }
				case 4: { return ImageId; }
				case 5: { return VoiceName; }
				// An index outside 0 to 5 returns null.
				default: { return null; }
			}
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { Id = (Int32)value; return; }
				case 1: { Name = (String)value; return; }
				case 2: { Description = (String)value; return; }
				case 3: { Duration = (Double?)value; return; }
				case 4: { ImageId = (Int32)value; return; }
				// The String cast accepts null, so VoiceName can be cleared. A value of any other
				// type throws an InvalidCastException.
				case 5: { VoiceName = (String)value; return; }
			}
		}
	}
}
