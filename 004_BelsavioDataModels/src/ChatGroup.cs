/*
 * Chat group record with a string id, a name, a chat type and a creation date. The static
 * constructor registers the four fields with TypeRepository. Get and Set access them by index. For
 * IIdentifiable, the string Id is wrapped in a WelneLio Identity.
 */
using WelneLio.Inventories;
using System;
using UniModule.UnityTools;
using GeneratedCommon.Reflection;
using UniRx;
using Belsavio;
using GeneratedCommon;
using WelneLio.Commands.Exceptions;
using MinimumBridge.System;
using System.Threading.Tasks.Triggers;
using Bridge;
using MinimumBridge.System.Runtime;

namespace Belsavio.DataModels
{
	#region ChatGroup
	public class ChatGroup : IRecordAccessor, IIdentifiable
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public ChatType Type { get; set; }
		public DateTimeOffset CreatedDate { get; set; }

		public ChatGroup()
		{ }

		public ChatGroup(string id, string name, ChatType type, DateTimeOffset createdDate)
		{
			Id = id;
			Name = name;
			Type = type;
			CreatedDate = createdDate;
		}

		/// <summary>
		/// Copies all four values. Strings and DateTimeOffset need no cloning because they cannot
		/// be changed in place.
		/// </summary>
		public ChatGroup(ChatGroup x)
			: this(x.Id, x.Name, x.Type, x.CreatedDate)
		{}

		static ChatGroup()
		{
			// Indices 0 to 3 must match the case labels in Get and Set.
			TypeRepository.Register(typeof(ChatGroup), new ComplexTypeInfo(typeof(ChatGroup), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "id", 0), new RecordFieldInfo(typeof(string), "name", 1), new RecordFieldInfo(typeof(ChatType), "type", 2), new RecordFieldInfo(typeof(DateTimeOffset), "created_date", 3) }, 1181474726, New, null));
		}
		

		static ChatGroup New()
		{
			return new ChatGroup();
		}

		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
				case 1: return Name;
				case 2: return Type;
				case 3: return CreatedDate;
			}
			return null;
		}

		/// <summary>
		/// Case 3 unboxes, so a null value there throws NullReferenceException. Cases 0 and 1
		/// accept null. Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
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
					CreatedDate = (DateTimeOffset)value;
				break;
			}
		}

		/// <summary>
		/// Builds a new Identity from the current Id each time it is read, so it follows later
		/// changes to Id.
		/// </summary>
		WelneLio.Inventories.Identity IIdentifiable.Id { get { return new WelneLio.Inventories.Identity(Id); } }
	}
	#endregion
}
