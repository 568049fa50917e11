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
      var chatGroup = chatGroups.First(c => c.Id == arg.GroupId);

      // Last throws on a group with no messages. The new id is one more than the id of the latest
      // sent message.
      var latestId = chatGroup.Messages.OrderBy(m => m.SentDate).Last().Id;

      var messages = new List<ChatContent>();
      // Next(2) gives 0 or 1, so at most one filler message, with content "0", comes before and
      // after the sent one.
      messages.AddRange(Enumerable.Range(0, _random.Next(2)).Select(m => (new ChatContent(content: m.ToString(), userOutline: _myUser.ToOutline()))));
      var msg = arg.Content;
      msg.UserOutline = _myUser.ToOutline();
      msg.Id = ++latestId;
      msg.SentDate = DateTime.Now;
      messages.Add(msg);
      messages.AddRange(Enumerable.Range(0, _random.Next(2)).Select(m => (new ChatContent(content: m.ToString(), userOutline: _myUser.ToOutline()))));
      // The group's list is replaced by these messages; earlier ones are not kept in it.
      chatGroup.Messages = messages.ToArray();
      syncDiff.Update(SyncRepositoryProperties.ChatGroups, chatGroup);

      // Only the difference for the target group goes into the reply.
      var diff = syncDiff.ConfirmOnce(null).ChatGroups.First(cgd => cgd.Id == arg.GroupId);

      return WithDelay(new SendChatMessageResponse(diff));
    }
  }
}
