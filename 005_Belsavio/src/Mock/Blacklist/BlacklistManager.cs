/*
 * Keeps blacklisted users as outlines built by UserMock. Construction loads five fixed entries;
 * adding creates a user named with a fixed prefix plus the id, and removing drops all entries with
 * that id and returns the first match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Belsavio.DataModels;

namespace Belsavio.Mock.Blacklist
{
    class BlacklistManager
    {
        IEnumerable<UserOutline> _users;

        UserMock _userMock;

        public IEnumerable<UserOutline> Users => _users;

        public BlacklistManager(UserMock userMock)
        {
            _userMock = userMock;
            // ToArray makes CreateUser run once here instead of on every enumeration.
            _users = GetBlacklistUsers().ToArray();
        }

        IEnumerable<UserOutline> GetBlacklistUsers()
        {
            yield return _userMock.CreateUser(3000, 3000, 1, "わるお").ToOutline();
            yield return _userMock.CreateUser(3001, 3001, 1, "わるお２").ToOutline();
            yield return _userMock.CreateUser(3002, 3002, 1, "わるお３").ToOutline();
            yield return _userMock.CreateUser(3003, 3003, 1, "わるお４").ToOutline();
            yield return _userMock.CreateUser(3004, 3004, 1, "わるお５").ToOutline();
        }

        public UserOutline AddBlacklist(int userId)
        {
            var userName = "新しく追加くん" + userId;
            var user = _userMock.CreateUser(userId, userId, 1, userName).ToOutline();
            // Concat is lazy and does not check for duplicates; the chain stays deferred until
            // RemoveBlacklistUser materializes it with ToArray.
            _users = _users.Concat(new[] { user });
            return user;
        }

        public UserOutline RemoveBlacklistUser(int userId)
        {
            // First throws InvalidOperationException when the id is not on the list.
            var user = _users.First(x => x.Id == userId);
            _users = _users.Where(x => x.Id != userId).ToArray();
            return user;
        }
    }
}
