using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.Main
{
    /// <summary>
    /// One room of the small chat: its group, its read marker and its page dot, read through the
    /// room's holder each time.
    /// </summary>
    public class SmallChatContentModel
    {
        readonly InventoryItemHolder<ChatMessageInventory> _room;

        public SmallChatContentModel(InventoryItemHolder<ChatMessageInventory> room, bool isSelected)
        {
            _room = room;
            IsSelected = isSelected;
        }

        public Identity Id => _room.Item.Id;
        public ChatGroup ChatGroup => _room.Item.ChatGroup;
        public ChatType ChatType => ChatGroup.Type;
        public string RoomId => ChatGroup.Id;
        public ChatId LatestId => _room.Item.LatestId;
        public bool IsSelected { get; set; }

        /// <summary>
        /// A new page dot each time, lit while selected and marked while the room has unread messages.
        /// </summary>
        public PageIndicatorModel ToggleModel => new PageIndicatorModel { IsSelected = IsSelected, IsUnread = _room.Item.UnreadCount.Item > 0 };
    }
}
