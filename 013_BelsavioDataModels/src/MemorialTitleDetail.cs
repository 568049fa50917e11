/*
 * Wraps a memorial title outline with a description and an optional "new" flag, and registers a
 * three-field record schema so that a serializer can build an empty instance through the factory
 * and then read or write each field by index. Id, Name and ImageId are read through Outline, so
 * reading any of them while Outline is null throws a NullReferenceException.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class MemorialTitleDetail
		: IRecordAccessor
		, IRecordNumberAccessor
	{
		public int Id => Outline.Id;
		public string Name => Outline.Name;
		public int ImageId => Outline.ImageId;

		public MemorialTitleOutline Outline { get; set; }
		public string Description { get; set; }
		public bool? IsNew { get; set; }

		public MemorialTitleDetail() { }
		public MemorialTitleDetail(MemorialTitleOutline outline, string description, bool? isNew)
		{
			this.Outline = outline;
			this.Description = description;
			this.IsNew = isNew;
		}

		/// <summary>
		/// Registers the field names, indexes and type key once per type. The last argument is true
		/// only for is_new, which is the one field the numeric accessors below also handle.
		/// </summary>
		static MemorialTitleDetail()
		{
			TypeRepository.Register(typeof(MemorialTitleDetail), new ComplexTypeInfo(typeof(MemorialTitleDetail), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(MemorialTitleOutline), "outline", 0, false),
				new RecordFieldInfo(typeof(string), "description", 1, false),
				new RecordFieldInfo(typeof(bool?), "is_new", 2, true),
			}, key: -1684625814, factory: () => new MemorialTitleDetail()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Outline;
				case 1: return Description;
				case 2: return IsNew;
				default: return null;
			}
		}

		/// <summary>
		/// Only index 2 has a numeric form. Returning a bool? as Number relies on an implicit
		/// conversion that Number defines, and every other index yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 2: return IsNew;

				default: return default(Number);
			}
		}

		/// <summary>
		/// Each cast must match the field's declared type, or it throws InvalidCastException. An
		/// index outside 0–2 is silently ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Outline = (MemorialTitleOutline)value; break;
				case 1: this.Description = (string)value; break;
				case 2: this.IsNew = (bool?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 2: this.IsNew = value; break;
			}
		}
	}
}
