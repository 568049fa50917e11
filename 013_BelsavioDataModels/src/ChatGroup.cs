/*
 * Holds a chat group record with its id, name, chat type and creation date, mapped to indices 0 to
 * 3 for the reflection serializer. The group is identified through its string id. Only the type at
 * index 2 also travels through the Number accessors, as an int.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class ChatGroup : GeneratedCommon.Reflection.IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	{
		public string Id { get; set; }
        // 'グループ名
		public string Name { get; set; }
        // 'ユーザー同士の1対1か、グループか
		public ChatType Type { get; set; }
        // '作成日
		public DateTimeOffset CreatedDate { get; set; }

		static ChatGroup()
		{
			// Index 2 is the only field flagged true, matching the single case in GetNumber and
			// SetNumber.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(ChatGroup), new ComplexTypeInfo(typeof(ChatGroup),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "id", 0, false),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 1, false),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(ChatType), "type", 2, true),
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "created_date", 3, false) },
				1627505297, () => new ChatGroup(), null));
		}

		public ChatGroup()
		{
		}

		public ChatGroup(string id, string name, ChatType type, DateTimeOffset createdDate)
		{
			Id = id;
			Name = name;
			Type = type;
			CreatedDate = createdDate;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;

				case 1:
					return Name;

				case 2:
					return Type;

				case 3:
					return CreatedDate;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 2:
					// The type goes out as an int, and SetNumber reverses this with a cast back
					// through int, so a value round-trips unchanged.
					return (int)Type;

				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (string)value;
					break;

				case 1:
					Name = (string)value;
					break;

				case 2:
					Type = (ChatType)value;
					break;

				case 3:
					// Unboxing to DateTimeOffset throws on null, so index 3 needs a real value.
					CreatedDate = (DateTimeOffset)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 2:
					Type = (ChatType)(int)value;
					break;
			}
		}

		/// <summary>
		/// The explicit implementation converts the string Id with ToIdentity, so callers using
		/// IIdentifiable get an Identity while direct callers still see the string.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
	}
}
