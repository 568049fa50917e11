/*
 * Generates mock chat data and feeds it into the shared SyncDifferenceBuffer. The constructor
 * seeds a world group with 44 back-dated messages. When the current user is in an alliance, it
 * seeds an alliance group the same way. Each Update call then appends zero to two fresh messages
 * to every group present. CreateChatContent builds every message: it picks a sender from the other
 * users and turns some values into system notices or messages carrying map positions. After the
 * seed, all groups draw message ids from the one LatestMessageId counter, so new ids rise across
 * groups rather than per group.
 */
using System;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.Mock
{
    internal class ChatManager
    {
        /// <summary>
        /// Shared sync buffer; groups and messages are recorded here instead of being kept in this
        /// class.
        /// </summary>
        SyncDifferenceBuffer _syncDifferenceBuffer;
        /// <summary>
        /// Reads the current user from the repository on each access, so alliance changes made
        /// elsewhere are seen.
        /// </summary>
        User User => _syncDifferenceBuffer.Repository.User.Item;
        User[] _otherUsers;
        IEnumerable<FieldBossMaster> _fieldBossMasters;

        /// <summary>
        /// Fixed seed: the generated content repeats from run to run when the calls come in the
        /// same order.
        /// </summary>
        Random _random = new Random(10000);

        const string WorldChatGroupId = "1_world";
        const string AllianceChatGroupId = "2_alliance";


        internal ChatManager(SyncDifferenceBuffer syncDifferenceBuffer, User[] otherUsers, IEnumerable<FieldBossMaster> fieldBossMasters)
        {
            _syncDifferenceBuffer = syncDifferenceBuffer;
            _otherUsers = otherUsers;
            _fieldBossMasters = fieldBossMasters;
            ChatContent[] contents = Enumerable.Range(0, 44)
                .Select(i =>
                {
                    var c = CreateChatContent(WorldChatGroupId, (ulong)i, _random.Next());
                    // Back-dates each seed message by 0 to 31,535,999 seconds (up to one year),
                    // replacing the send time CreateChatContent set.
                    c.SentDate = DateTime.Now.AddSeconds(-_random.Next(365 * 24 * 60 * 60));
                    return c;
                }).ToArray();
            AddChatGroup(
                new ChatGroup()
                {
                    Name = "全体",
                    Id = WorldChatGroupId,
                    Type = ChatType.World,
                    CreatedDate = DateTime.Now,
                },
                contents
            );
            // The alliance group is created here only if the user already belongs to an alliance;
            // PollingManager can later drop it through RemoveAllianceChatGroup.
            if (User.Alliance != null)
                AddAllianceChatGroup();
        }

        void AddChatGroup(ChatGroup g, ChatContent[] contents)
        {
            _syncDifferenceBuffer.Add(SyncRepositoryProperties.ChatGroups, g);
            _syncDifferenceBuffer.AddRange(SyncRepositoryProperties.ChatContents, contents);
        }

        /// <summary>
        /// Number of the latest message of any group; each group's 44 seed messages take 0..43.
        /// </summary>
        internal ulong LatestMessageId { get; set; } = 43;


        public void AddAllianceChatGroup()
        {
            var contents = Enumerable.Range(0, 44)
                .Select(i =>
                {
                    var c = CreateChatContent(AllianceChatGroupId, (ulong)i, _random.Next());
                    c.SentDate = DateTime.Now.AddSeconds(-_random.Next(365 * 24 * 60 * 60));
                    return c;
                }).ToArray();
            AddChatGroup(
                new ChatGroup()
                {
                    Name = "同盟",
                    Id = AllianceChatGroupId,
                    Type = ChatType.Alliance,
                    CreatedDate = DateTime.Now,
                },
                contents
            );
        }

        public void RemoveAllianceChatGroup()
        {
            // The group is looked up by the hash code of its id string; when it is absent, as
            // after an earlier removal, nothing happens. Only the group is removed, and its
            // messages are left in place.
            var group = _syncDifferenceBuffer.Repository.ChatGroups.GetItem(AllianceChatGroupId.GetHashCode());
            if (group == null) return;
            _syncDifferenceBuffer.Remove(SyncRepositoryProperties.ChatGroups, group);
        }


        internal void Update()
        {
            RandomAddChat();
        }

        private void RandomAddChat()
        {
            // Takes a snapshot of the groups so the loop runs over a fixed array.
            var chatGroups = _syncDifferenceBuffer.Repository.ChatGroups.Items.ToArray();
            foreach (var g in chatGroups)
            {
                // Draws 0, 1 or 2 new messages for this group; at 0 the group is skipped and the
                // id counter stays unchanged.
                var count = _random.Next(3);
                if (count > 0)
                {
                    // Continues numbering from the latest message.
                    var nextId = LatestMessageId + 1;
                    var list = new List<ChatContent>();
                    for (int i = 0; i < count; i++)
                    {
                        // Example: with LatestMessageId 43 and a count of 2, this group gets ids
                        // 44 and 45; a following group with a count of 1 then gets 46.
                        var c = CreateChatContent(g.Id, nextId, _random.Next());
                        c.SentDate = DateTime.Now;
                        list.Add(c);
                        nextId++;
                    }
                    // Only the new batch is sent, as the difference rather than the full history.
                    LatestMessageId = nextId - 1;
                    _syncDifferenceBuffer.AddRange(SyncRepositoryProperties.ChatContents, list);
                }
            }
        }
        internal ChatContent CreateChatContent(string groupId, ulong messageId, int randomValue)
        {
            // randomValue comes from Random.Next and is never negative, so the modulo gives a
            // valid index; an empty user array would divide by zero.
            var user = _otherUsers[randomValue % _otherUsers.Length];
            // The number of positions (0 to 4) is drawn now, but each coordinate (1 to 1022) is
            // drawn only when ToArray runs; every position uses the sender's present world.
            var positions = Enumerable.Range(0, _random.Next(5)).Select(x =>
            {
                return new GlobalPosition(
                    user.PresentWorldId,
                    new Position(_random.Next(1, 1023), _random.Next(1, 1023))
                );
            });
            // About one value in eight becomes a system notice from a fixed operator outline. This
            // check comes first, so 56 (divisible by both 8 and 7) gives a system notice.
            if (randomValue % 8 == 0)
                return new ChatContentSystemMessage
                {
                    Id = new ChatId(groupId, messageId),
                    UserOutlineInternal = new UserOutline(homeWorldId: 1, visitingWorldId: null, id: 0, imageId: 1, name: "クリユニ運営チーム", allianceSummary: null, allianceMembership: null, effectiveTitleMasterId: null),
                    MessageInternal = $"本日{_random.Next(0, 24)}時よりシステムメンテナンスを予定しています。",
                    Positions = positions.ToArray(),
                    SentDate = DateTime.Now,
                };

            var content = new ChatContentMessage
            {
                Id = new ChatId(groupId, messageId),
                UserOutlineInternal = user.ToOutline(),
                MessageInternal = $"{user.Name} の発言！ '{randomValue}'",
                SentDate = DateTime.Now,
            };

            // Values divisible by 7 but not by 8, such as 14, attach the positions and append one
            // [w:..:x..:y..] tag per position; zero positions add no tags.
            if (randomValue % 7 == 0)
            {
                content.Positions = positions.ToArray();
                foreach (var p in content.Positions) content.MessageInternal += $" [w:{p.WorldId}:x{p.Position.X}:y{p.Position.Y}]";
            }
            return content;
        }
    }
}
