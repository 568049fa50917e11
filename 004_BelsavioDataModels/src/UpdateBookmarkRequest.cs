/*
 * Holds a bookmark id, a name and a BookmarkType as a three-field record. The static constructor
 * registers them as id, name and type at indices 0, 1 and 2, with New creating empty instances
 * that are then filled by index through Set.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpdateBookmarkRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public BookmarkType Type { get; set; }

		public UpdateBookmarkRequest()
		{
		}

		public UpdateBookmarkRequest(int id, string name, BookmarkType type)
		{
			// The copy constructor below routes through this one, so a copy gets the same name
			// string and type value.
			Id = id;
			Name = name;
			Type = type;
		}

		public UpdateBookmarkRequest(UpdateBookmarkRequest x) : this(x.Id, x.Name, x.Type)
		{
		}

		static UpdateBookmarkRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateBookmarkRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateBookmarkRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[3]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "name", 1),
				new RecordFieldInfo(typeof(BookmarkType), "type", 2)
			}, -1664668072, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateBookmarkRequest New()
		{
			return new UpdateBookmarkRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Id;
			case 1:
				return Name;
			case 2:
				return Type;
			default:
				return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				// Unboxing requires a boxed int, and a null value throws NullReferenceException.
				Id = (int)value;
				break;
			case 1:
				Name = (string)value;
				break;
			case 2:
				Type = (BookmarkType)value;
				break;
			}
		}
	}
}
