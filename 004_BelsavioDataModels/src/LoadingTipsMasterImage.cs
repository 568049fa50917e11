/*
 * Adds an image id to the loading-tip base for the image variant. It registers five fields as a
 * merged child type and maps them by index in its own Get and Set. Because the interface is
 * re-declared, these replace the base accessor for this type.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class LoadingTipsMasterImage : LoadingTipsMaster, IRecordAccessor
	{
		public override LoadingTipsMasterType Discriminator
		{
			get
			{
				return LoadingTipsMasterType.Image;
			}
		}
		public Int32 ImageId { get; set; }

		public LoadingTipsMasterImage()
		{
		}

		/// <summary>
		/// Assigns the four base properties and ImageId directly, with no chaining to the base
		/// constructor.
		/// </summary>
		public LoadingTipsMasterImage(Int32 id, String name, String description, Double? duration, Int32 imageId)
		{
			Id = id;
			Name = name;
			Description = description;
			Duration = duration;
			ImageId = imageId;
		}
		
		/// <summary>
		/// Copies all five values. They are value types or immutable strings, so the copy shares
		/// nothing mutable with x.
		/// </summary>
		public LoadingTipsMasterImage(LoadingTipsMasterImage x) : this(x.Id, x.Name, x.Description, x.Duration, x.ImageId) { }

		static LoadingTipsMasterImage()
		{
			// image_id takes index 4, after the four base fields. The base registration lists this
			// type as one of its subclasses.
			TypeRepository.Register(typeof(LoadingTipsMasterImage), new MergedChildTypeInfo(typeof(LoadingTipsMasterImage), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(String), "name", 1), new RecordFieldInfo(typeof(String), "description", 2), new RecordFieldInfo(typeof(Double?), "duration", 3), new RecordFieldInfo(typeof(Int32), "image_id", 4) }, -418952859, () => new LoadingTipsMasterImage(), 2));
		}

		private static LoadingTipsMasterImage New() { return new LoadingTipsMasterImage(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return Id; }
				case 1: { return Name; }
				case 2: { return Description; }
				case 3: { return Duration; }
				case 4: { return ImageId; }
				// Out-of-range indexes return null.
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
				// Index 4 needs a boxed Int32, and a null value throws when unboxed.
				case 4: { ImageId = (Int32)value; return; }
			}
		}
	}
}
