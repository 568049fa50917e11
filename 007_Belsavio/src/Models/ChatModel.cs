/*
 * Holds the chat groups in a ChatModelGroups built from the repository, loading them at login and
 * saving them at logout. At login it also subscribes to the chat synchronization mode, so each
 * mode change rebuilds the realtime connection. Only in Realtime mode does it open an
 * MrsChatClient; its connection state feeds IsErroneous, and each received message is deserialized
 * and added to the repository. Sending picks the group's latest id as the anchor, and read marks
 * go to the matching group.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ChatService.Client;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using Belsavio.Chat.DataModels;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    /// <summary>
    /// The chat groups and their messages. They come with the sync and the polls; when the server
    /// asks for realtime chat, messages also come over the chat service connection.
    /// </summary>
    public class ChatModel : ChildModelBase
    {
        IChatApi Api => Parent.Api;
        ChatModelGroups _groups;
        MrsChatClient _client;
        /// <summary>
        /// Starts false and Disconnect resets it to false, so it is true only while a live realtime
        /// client reports it is not connected.
        /// </summary>
        readonly ItemHolder<bool> _isErroneous = new ItemHolder<bool>(false, true);

        protected override void Initialize()
        {
            var repository = Parent.Repository;
            // Everything else uses _groups, so Initialize has to run before login.
            _groups = new ChatModelGroups(repository.ChatGroups, repository.ChatContents, repository.BlacklistUsers, Parent.Storage, Parent.Option, Parent.AppInfo);
        }

        public ObservableCollection<ChatModelGroup> Groups => _groups.Groups;
        public ChatModelGroup SelectedGroup => _groups.SelectedGroup;
        public int SelectedIndex { get => _groups.SelectedIndex; set => _groups.SelectedIndex = value; }

        public int StrongholdGradeForWorldChat { get; private set; }
        /// <summary>
        /// Until OnLoggedIn sets the threshold from the login data, it is 0.
        /// </summary>
        public bool CanSendMessageToWorldChat => Parent.Repository.BuildingRepository.Stronghold.Grade >= StrongholdGradeForWorldChat;

        public bool IsRecordingMode => Parent.Option.IsRecordingMode;
        public IObservable<bool> RecordingModeChanged => Parent.Option.RecordingModeChanged;

        /// <summary>
        /// True while the realtime connection is down.
        /// </summary>
        public INotifyItemChangedItem<bool> IsErroneous => _isErroneous;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            StrongholdGradeForWorldChat = loginData.StrongholdGradeForWorldChat;
            _groups.LoadAll();
            // After login, every change of the synchronization mode drops the connection and
            // connects again.
            Disposables.Add(Parent.Repository.ChatSynchronizationMode.Changed.Subscribe(_ => Reconnect()));
            Reconnect();
        }

        protected override void OnLoggingOut()
        {
            Disconnect();
            _groups.SaveAll();
        }

        public void SaveAll() => _groups.SaveAll();

        /// <summary>
        /// Connects anew when the chat is realtime; otherwise the polls bring the messages.
        /// </summary>
        public void Reconnect()
        {
            // The old client is always disposed first, so turning Realtime off leaves no client
            // and IsErroneous false.
            Disconnect();
            if (!Parent.Login.IsLoggedIn || Parent.Repository.ChatSynchronizationMode.Item != ChatSynchronizationMode.Realtime) return;

            // The subscriptions below go to this new client only, and the field keeps it so the
            // next Disconnect can dispose it.
            var client = _client = new MrsChatClient(ChatClientBase.DefaultRetryInterval);
            client.IsConnectedChanged.Subscribe(connected => _isErroneous.Update(!connected));
            client.MessageReceived.Subscribe(OnMessageReceived);
            // The connect task is not awaited, so Reconnect returns at once and GetTokenAsync is
            // passed in for the client to fetch its token.
            client.ConnectAsync(GetTokenAsync).FireAndForget();
        }

        void Disconnect()
        {
            _client?.Dispose();
            _client = null;
            _isErroneous.Update(false);
        }

        async Task<ChatService.Shared.RequestTokenResponse> GetTokenAsync(CancellationToken ct)
        {
            var info = (await Api.RequestTokenAsync(ct)).Info;
            // With no address in the response, this falls back to the default address and port.
            var address = info.SocketServerAddressPort.GetValueOrDefault();
            return new ChatService.Shared.RequestTokenResponse(info.AuthToken,
                (ChatService.Shared.FrontendSocketConnectionType)(info.SocketServerConnectionType ?? 0),
                new ChatService.Shared.AddressPort(address.Address, address.Port), info.HttpServerUrl);
        }

        /// <summary>
        /// Each message is a ReceivedChatMessage whose content joins the repository's chat contents.
        /// </summary>
        void OnMessageReceived(ChatService.ChatMessage[] messages)
        {
            // Only the third element of each message, its JSON text, is used.
            foreach (var (_, _, text) in messages)
            {
                var received = JsonSerializerFactory.Deserialize<ReceivedChatMessage>(text);
                // The content keeps the chat service's message id before it is added to the
                // repository.
                received.Meta.SetChatServiceMessageId(received.Id);
                received.Meta.AddTo(Parent.Repository);
            }
        }

        public Task SendChatMessageAsync(string groupId, string message, ReportId reportId, GlobalPosition[] positions = null)
        {
            var group = _groups.Groups.FirstOrDefault(x => x.GroupId == groupId);
            // With no group whose id is "g1", the message goes against new ChatId("g1", 0).
            return Api.SendChatMessageAsync(group?.LatestId ?? new ChatId(groupId, 0), message, positions, reportId);
        }

        public Task<TranslateChatMessageResponse> TranslateChatMessageAsync(ChatId id, long? chatServiceMessageId, string languageCode, CancellationToken ct)
            => Api.TranslateChatMessageAsync(id, chatServiceMessageId, languageCode, ct);

        ChatMessageInventories _chatRooms;

        /// <summary>
        /// The chat groups as rooms, each an inventory of its messages, following Groups.
        /// </summary>
        public ChatMessageInventories ChatRooms => _chatRooms ?? (_chatRooms = new ChatMessageInventories(Groups));

        /// <summary>
        /// Marks the group's messages read up to the given one.
        /// </summary>
        public void UpdateLastReadId(string groupId, ChatId latestId)
        {
            // An unknown group id is silently ignored.
            _groups.Groups.FirstOrDefault(x => x.GroupId == groupId)?.ReadUpTo(latestId);
        }
    }
}
