/*
 * Registers a mock for sending chat messages and answers it from the sync difference buffer. The
 * sent message is stored with zero or one filler message on each side. All of them take
 * consecutive ids after ChatManager.LatestMessageId, and the last id is written back. After a
 * delay, the reply holds the confirmed chat differences of that group only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using UnityEngine;
using WelneLio;

namespace Belsavio.Mock
{
  public partial class ApiFactory
  {
    void InitializeChatMock()
    {
      Api.RegisterSendChatMessageMock(SendChatMessage);
    }

    Task<SendChatMessageResponse> SendChatMessage(SendChatMessageRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      var chatGroups = syncDiff.Repository.ChatGroups.Items.ToArray();
      // First throws InvalidOperationException when no group has the requested id.
      var chatGroup = chatGroups.First(c => c.Id == arg.ReadId.GroupId);

      // The new ids continue from the latest message of any group.
      var latestId = ChatManager.LatestMessageId;

      var messages = new List<ChatContent>();
      // AddRange enumerates at once, so ids follow source order: from a latest id of 10 with one
      // filler on each side, the fillers get 11 and 13 and the sent message 12.
      messages.AddRange(Enumerable.Range(0, _random.Next(2)).Select(m => (new ChatContentMessage { Id = new ChatId(chatGroup.Id, ++latestId), MessageInternal = m.ToString(), UserOutlineInternal = _myUser.ToOutline() })));
      var msg = new ChatContentMessage { MessageInternal = arg.Message, Positions = arg.Positions };
      msg.UserOutlineInternal = _myUser.ToOutline();
      msg.Id = new ChatId(chatGroup.Id, ++latestId);
      msg.SentDate = DateTime.Now;
      messages.Add(msg);
      messages.AddRange(Enumerable.Range(0, _random.Next(2)).Select(m => (new ChatContentMessage { Id = new ChatId(chatGroup.Id, ++latestId), MessageInternal = m.ToString(), UserOutlineInternal = _myUser.ToOutline() })));
      ChatManager.LatestMessageId = latestId;
      syncDiff.AddRange(SyncRepositoryProperties.ChatContents, messages);

      var diff = syncDiff.ConfirmOnce(null).ChatContents.Where(cd => cd.Item.Id.GroupId == chatGroup.Id).ToArray();

      return WithDelay(new SendChatMessageResponse(diff));
    }
  }
}
