using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Linq;
using WelneLio.ComponentModel;
using WelneLio.ComponentModel.Inventories;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Common.Chat
{
	/// <summary>
	/// Model for the chat dialog. It tracks the current room, mirrors that room's messages into a
	/// bound list and exposes tabs and unread counts for at most five rooms.
	/// </summary>
	public class ChatDialogModel : DisposeOnDetachingBindableBase
	{
		public ChatDialogModel(ChatModel chat, ChatGroup currentRoom)
		{
			this._chat = chat;
			this.CurrentRoom = currentRoom;
		}

		private IDisposable _messageSubscription;
		private ChatGroup _currentRoom;
		private ChatModel _chat;
		private Dictionary<string, IDisposable> _chatGroupChangedDisposables = new Dictionary<string, IDisposable>();

		private Subject<Null> _reset = new Subject<Null>();

		public IObservable<Null> Reset { get { return this._reset; } }

		private RangeObservableCollection<ChatMessageContentModel> _chatMessages = new RangeObservableCollection<ChatMessageContentModel>();

		private InventoryItemHolder<ChatMessageInventory> GetChatInventoryItemHolder(Identity id)
		{
			return this._chat.ChatRooms.GetItemHolder(id);
		}
		/// <summary>
		/// If the current room was removed, switching to the first room rebinds the messages.
		/// First() throws when no rooms are left.
		/// </summary>
		private void OnChatGroupRemoved(ChatMessageInventory inventory)
		{
			if (CurrentRoom.Id == inventory.ChatGroup.Id)
			{
				CurrentRoom = ChatRooms.First().ChatGroup;
			}
			else
			{
				this.OnPropertyChanged("GroupNames");
			}
		}

		/// <summary>
		/// Keeps one Changed subscription per group id: the old one is disposed before it is
		/// replaced, so a repeated update does not pile up handlers.
		/// </summary>
		private void OnChatGroupUpdated(InventoryItemHolder<ChatMessageInventory> inventoryHolder)
		{
			var x = this._chatGroupChangedDisposables.GetValueOrDefault(inventoryHolder.Item.ChatGroup.Id);
			if (x != null)
			{
				x.Dispose();
			}
			this._chatGroupChangedDisposables[inventoryHolder.Item.ChatGroup.Id] =
				inventoryHolder.Changed.Subscribe(_ =>
				{
					SubscribeChatMessages(inventoryHolder.Item);
				});

			this.OnPropertyChanged("GroupNames");
		}

		/// <summary>
		/// Only one room is bound at a time. The previous binding is released first, and a null
		/// inventory leaves the message list unbound.
		/// </summary>
		private void SubscribeChatMessages(ChatMessageInventory inventory)
		{
			if (this._messageSubscription != null)
			{
				this._messageSubscription.Dispose();
				this._messageSubscription = null;
			}

			if (inventory == null)
			{
				return;
			}

			this._messageSubscription = new CompositeDisposable(
				inventory.Bind(this._chatMessages, x => new ChatMessageContentModel(x)),
				inventory.Changed.Subscribe(args =>
				{
					// Messages count as read only while their room is the one open. A Clear raises
					// Reset so the view can rebuild.
					if (this._currentRoom.Id == inventory.ChatGroup.Id)
					{
						inventory.ReadAll();

						if (args.Action == InventoryItemChangedAction.Clear)
						{
							this._reset.OnNext(null);
						}
					}
				})
			);

			this.OnPropertyChanged("UnreadCounts");
		}

		public ChatGroup CurrentRoom
		{
			get { return _currentRoom; }
			// Setting the same instance does nothing. Otherwise Index and the tab names refresh
			// and the room's messages are bound.
			set
			{
				if (_currentRoom == value)
				{
					return;
				}

				_currentRoom = value;
				this.OnPropertyChanged("Index");

				this.OnPropertyChanged("GroupNames");
				SubscribeChatMessages(this._chat.ChatRooms.GetItem(this._currentRoom.Id));
			}
		}

		/// <summary>
		/// At most five tabs are shown, so names and UnreadCounts both take the first five rooms.
		/// </summary>
		public string[] GroupNames { get { return ChatRooms.Take(5).Select(x => x.ChatGroup.Name).ToArray(); } }

		public IEnumerable<ChatMessageInventory> ChatRooms { get { return this._chat.ChatRooms.GetItems(); } }

		public IEnumerable<ChatMessageContentModel> ChatMessages { get { return this._chatMessages; } }

		public int Index
		{
			get
			{
				// Returns 0 when the current room is not in the list.
				var found = ChatRooms.Select((inv, i) => new { Inventory = inv, i }).FirstOrDefault(item => item.Inventory.ChatGroup.Id == this._currentRoom.Id);
				return found == null ? 0 : found.i;
			}
			set
			{
				// An index past the end falls back to the first room. For example, with 3 rooms, 5
				// selects room 0. A negative value makes ElementAt throw.
				var chatRoom = ChatRooms.Count() - 1 >= value ? ChatRooms.ElementAt(value) : ChatRooms.First();

				// The room is marked read before switching, and the last read id is stored
				// afterwards.
				chatRoom.ReadAll();
				CurrentRoom = chatRoom.ChatGroup;

				this._chat.UpdateLastReadId(CurrentRoom.Id, chatRoom.LatestId);
			}
		}

		public IEnumerable<int> UnreadCounts
		{
			get
			{
				// Lazy: counts are read each time the sequence is enumerated.
				return ChatRooms.Select(inventory => inventory.UnreadCount.Item).Take(5);
			}
		}

		/// <summary>
		/// Sends to whichever room is current when the call is made.
		/// </summary>
		public System.Threading.Tasks.Task SendChatMessage(string message)
		{
			return this._chat.SendChatMessageAsync(this.CurrentRoom.Id, message, null);
		}
	}
	public class ChatMessageContentModel : DisposeOnDetachingBindableBase, IIdentifiable
	{
		public ChatMessageContentModel(ChatContent chatContent)
		{
			this.ChatContent = chatContent;
			this.BackgroundType = ConvertToBackgroundType(chatContent);
		}

		Identity IIdentifiable.Id { get { return (Identity)this.Id; } }

		public Belsavio.DataModels.ChatContent ChatContent { get; private set; }
		public Belsavio.DataModels.UserOutline UserOutline { get { return ChatContent.UserOutline; } }
		public string Name { get { return this.UserOutline != null ? this.UserOutline.GetDisplayName() : string.Empty; } }
		public string Date { get { return ChatContent.ElapsedFromSentDate == null ? string.Empty : ChatContent.ElapsedFromSentDate.Value.FormatPast(); } }
		public string Message { get { return ChatContent.Message; } }
		public bool IsByPlayer { get { return ChatContent.IsByPlayer; } }

		public ChatContentBackgroundType BackgroundType { get; private set; }

		public int Id { get { return (int)this.ChatContent.Id.MessageId; } }

		private ChatContentBackgroundType ConvertToBackgroundType(Belsavio.DataModels.ChatContent chatContent)
		{
			// Boss help and system entries are checked by discriminator first. Any other entry is
			// assumed to be a ChatContentMessage, and the cast throws if it is not.
			if (this.ChatContent.Discriminator == ChatContentType.FieldBossHelp)
			{
				return ChatContentBackgroundType.FieldBossHelp;
			}
			if (this.ChatContent.Discriminator == ChatContentType.SystemMessage)
			{
				return ChatContentBackgroundType.System;
			}

			var messageContent = (ChatContentMessage)chatContent;

			// An entry with at least one position gets the Position background. A null or empty
			// list gets Normal.
			if (messageContent.Positions != null && messageContent.Positions.Any())
			{
				return ChatContentBackgroundType.Position;
			}

			return ChatContentBackgroundType.Normal;
		}
	}
}
