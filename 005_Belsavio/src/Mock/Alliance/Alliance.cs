/*
 * Keeps one alliance's state in memory: a detail record holding the outline, an array of members
 * and a list of applicants. Create must run first, because the constructor leaves the detail null
 * and the members array unset. Join, Kick, JoinRequest, CancelJoinRequest and Approve change the
 * member array and the applicant list, and they keep Detail.ApplicantsCount and
 * Outline.MemberCount in step with them. Joining also writes alliance summary and membership onto
 * each user's User object, and leaving nulls them. The Administer methods apply admin requests;
 * promote and kick first check the caller through the rank-eligibility query and throw
 * InvalidOperationException when the target is not eligible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Mock.Alliance
{
    class Alliance
    {
        /// <summary>
        /// Stays null until Create runs, so Outline, Detail and every method that reads them throw
        /// NullReferenceException before then.
        /// </summary>
        AllianceDetail _detail;

        /// <summary>
        /// Join and Kick replace this array with a new one rather than changing it in place.
        /// </summary>
        UserForAlliance[] _members;

        public AllianceOutline Outline => _detail.Outline;

        public AllianceDetail Detail => _detail;

        /// <summary>
        /// Join and CancelJoinRequest replace this list with a filtered copy, while JoinRequest and
        /// Approve add to or remove from it directly.
        /// </summary>
        List<UserForAlliance> _applicants = new List<UserForAlliance>();
        public List<UserForAlliance> Applicants => _applicants;

        public UserForAlliance[] Members => _members;

        public Alliance()
        {
            _detail = null;
            _applicants.Clear();
        }

        /// <summary>
        /// Overwrites any earlier detail and returns this for chaining. MemberCount comes from
        /// users.Count() and the members from users.ToArray(), so users is enumerated twice. The
        /// leader is a member only if it also appears in users. A null exp becomes 0.
        /// </summary>
        public Alliance Create(UserForAlliance leader, int id, string name, string tag, string description, int power, int symbolImageId, bool requiresApproval, string languageCode, IEnumerable<UserForAlliance> users, long? exp, MemorialTitleOutline memorialTitleOutline)
        {
            var isJoined = true;
            _detail = new AllianceDetail(
                new AllianceOutline(new AllianceSummary(id, name, tag, symbolImageId), 1, name, "初心者歓迎", exp ?? 0, users.Count(), power, memorialTitleOutline, requiresApproval, languageCode),
                description,
                leader,
                isJoined,
                2,
                1);
            _members = users.ToArray();

            return this;
        }

        /// <summary>
        /// This is a lazy iterator, so random is drawn only while the sequence is enumerated, and
        /// each enumeration yields new values. The upper bound of Next is exclusive, so the first
        /// entry's ranks fall between 1 and 3.
        /// </summary>
        public IEnumerable<Achievement> CreateAllianceAchievement(Random random, int power)
        {
            yield return new AchievementRanking(
                name: "同盟パワー",
                point: $"{power.ToSeparateString()}pt",
                value: power,
                totalRank: random.Next(1, 4),
                weeklyRank: random.Next(1, 4));

            var score = random.Next(1, 1000000);
            yield return new AchievementRanking(
                name: "ボス討伐ポイント",
                point: $"{score.ToSeparateString()}pt",
                value: score,
                totalRank: random.Next(1, 3000),
                weeklyRank: random.Next(1, 2000));

            score = random.Next(1, 1000000);
            yield return new AchievementRanking(
                name: "攻撃で倒した兵士",
                point: $"{score.ToSeparateString()}pt",
                value: score,
                totalRank: random.Next(1, 30),
                weeklyRank: random.Next(1, 20));

            score = random.Next(1, 1000000);
            yield return new AchievementRanking(
                name: "防御で倒した兵士",
                point: $"{score.ToSeparateString()}pt",
                value: score,
                totalRank: random.Next(1, 300),
                weeklyRank: random.Next(1, 200));
        }

        /// <summary>
        /// MemberCount is always recounted from _members, so call this after every change to the
        /// array.
        /// </summary>
        void UpdateOutline()
        {
            Outline.MemberCount = _members.Count();
        }

        /// <summary>
        /// First throws InvalidOperationException when no member has the given id.
        /// </summary>
        UserForAlliance GetUser(int userId) => _members.First(x => x.Id == userId);

        /// <summary>
        /// プレイヤーが加入したとすることで、同盟加入プロセスのシミュレートを行う
        /// </summary>
        public void Join(User user, long power)
        {
            // The power value is passed on; the other two arguments are zero.
            Join(user.ToUserForAlliance(power, 0, 0));
        }

        /// <summary>
        /// メンバー参加・参加申請通過処理
        /// </summary>
        public void Join(UserForAlliance user)
        {
            // Drops any pending application under the same id, so an accepted applicant leaves the
            // list.
            _applicants = Applicants.Where(x => x.Id != user.Id).ToList();

            Detail.ApplicantsCount = Applicants.Count;

            // 適当に役職を割り当てる
            var random = new Random();
            // Next(3, 6) gives 3, 4 or 5 as the first argument, and this replaces any membership
            // the user already had.
            user.User.AllianceMembership = new AllianceMembership(random.Next(3, 6), default);

            // Appends without checking for duplicates, so joining an id that is already a member
            // adds a second entry.
            _members = _members.ToArray()
                .ArrayConcat(user);
            // Each join adds 300 Exp; Kick takes nothing away.
            _detail.Outline.Exp += 300;
            UpdateOutline();
            user.User.AllianceSummary = Outline.Summary;
        }

        public void Kick(int userId)
        {
            var kickedUser = GetUser(userId);
            ClearUserAllianceSetting(kickedUser);
            _members = _members.Where(x => x.Id != userId).ToArray();
            UpdateOutline();
        }

        /// <summary>
        /// 参加申請する
        /// </summary>
        public AllianceDetail JoinRequest(User user, int power)
        {
            var applicant = user.ToUserForAlliance(power, 0, 0);

            // When approval is required, the applicant is queued and null is returned; otherwise
            // the applicant joins at once and Detail is returned.
            if (Outline.RequiresApproval == true)
            {
                Applicants.Add(applicant);
                Detail.ApplicantsCount = Applicants.Count;
                return null;
            }
            else
            {
                Join(applicant);
                // Copies the membership that Join assigned onto the caller's user object as well.
                user.AllianceMembership = applicant.User.AllianceMembership;
                return Detail; // 加入後 UI 更新
            }
        }

        /// <summary>
        /// 参加申請を取り消す(キャンセルする)
        /// </summary>
        public void CancelJoinRequest(User user)
        {
            // Does nothing to the list when the user has no pending application.
            _applicants = Applicants.Where(x => x.Id != user.Id).ToList();
            Detail.ApplicantsCount = Applicants.Count;
        }

        /// <summary>
        /// 参加申請を承認/拒否する
        /// </summary>
        public void Approve(int userId, bool accept)
        {
            // First throws InvalidOperationException when the id is not among the applicants.
            var user = Applicants.First(x => x.Id == userId);

            if (accept)
                Join(user);

            // On accept, Join has already swapped in a new list without this user, so Remove finds
            // nothing; on reject, it removes the user from the current list.
            Applicants.Remove(user);

            Detail.ApplicantsCount = Applicants.Count;
        }

        /// <summary>
        /// Resets every member's alliance summary and membership to null.
        /// </summary>
        public void ClearMembers()
        {
            foreach (var con in _members)
                ClearUserAllianceSetting(con);

            UpdateOutline();
        }

        void ClearUserAllianceSetting(UserForAlliance user)
        {
            user.User.AllianceSummary = null;
            user.User.AllianceMembership = null;
        }

        /// <summary>
        /// The target must be a lower-ranked member and the caller needs PromoteRank; the new
        /// rank must also be strictly below the caller's rank.
        /// </summary>
        public void AdministerPromoteRank(User player, AllianceAdministrationPromoteRank ad)
        {
            // A null result covers all three failures: the caller lacks PromoteRank, the target
            // does not rank lower, or the target is not a member.
            var targetMember = GetAvailableRankPromotionMember(player, ad.UserId);
            if (targetMember == null)
                throw new InvalidOperationException();

            // For example, a caller at rank 4 may set ranks up to 3; a request for 4 or higher
            // throws.
            if (player.AllianceMembership.Rank <= ad.Rank)
                throw new InvalidOperationException();

            targetMember.AllianceMembership.Rank = ad.Rank;
        }

        public void AdministerKickOut(User player, AllianceAdministrationKickOut ad)
        {
            // Kicking uses the same eligibility as promotion: the caller needs PromoteRank and the
            // target must rank strictly lower.
            var targetMember = GetAvailableRankPromotionMember(player, ad.UserId);
            if (targetMember == null)
                throw new InvalidOperationException();

            Kick(targetMember.Id);
        }

        public void AdministerRename(AllianceAdministrationRename ad)
        {
            // A null field keeps its current value; an empty string is still applied.
            if (ad.Name != null)
                Outline.Summary.Name = ad.Name;

            if (ad.Tag != null)
                Outline.Summary.Tag = ad.Tag;
        }

        public void AdministerEditDescription(AllianceAdministrationEditDescription ad)
        {
            Detail.Description = ad.Description;
        }

        public void AdministerChangeMemorialTitle(MemorialTitleMock memorialTitleMock, AllianceAdministrationChangeMemorialTitle ad)
        {
            // A null MemorialTitleId clears the title.
            var memorialTitleOutline = ad.MemorialTitleId.HasValue ? memorialTitleMock.GetMemorialTitle(ad.MemorialTitleId.Value, false).Outline : null;
            Outline.MemorialTitle = memorialTitleOutline;
        }

        public void AdministerUpdateAllianceIcon(AllianceAdministrationUpdateAllianceIcon ad)
        {
            Outline.Summary.IconImageId = ad.IconId;
        }

        public void AdministerRecruit(AllianceAdministrationRecruit ad)
        {
            Detail.IsRecommended = ad.IsRecommendedAlliance;
            // A null comment keeps the current one, while the recommended flag and the approval
            // setting are always overwritten.
            if (ad.RecruitmentComment != null)
                Outline.RecruitmentComment = ad.RecruitmentComment;
            Outline.RequiresApproval = ad.RequiresApproval;
        }

        public void AdministerApproveApplicants(AllianceAdministrationApproveApplicants ad)
        {
            Approve(ad.UserId, ad.Accept);
        }

        public void AdministerInduce(AllianceAdministrationInduce ad)
        {
            // do nothing
        }

        public void AdministerAssign(AllianceAdministrationAssign ad)
        {
            // When a type is given, it is first taken from whoever holds it, so this method leaves
            // one holder per type; a null type only clears the target's own assignment.
            if (ad.AssignmentType != null)
            {
                var userWithAssignment = GetUserWithAssignment(ad.AssignmentType.Value);
                if (userWithAssignment != null)
                    userWithAssignment.User.AllianceMembership.Type = default;
            }

            var user = GetUser(ad.UserId);
            user.User.AllianceMembership.Type = ad.AssignmentType;
        }

        /// <summary>
        /// Returns the first member holding the type, or null when no member holds it.
        /// </summary>
        UserForAlliance GetUserWithAssignment(AllianceAssignmentType type) => _members.FirstOrDefault(x => x.User.AllianceMembership.Type == type);

        public void AdministerSwitchLeader(AllianceAdministrationSwitchLeader ad)
        {
            var newLeaderId = ad.UserId;
            var newLeader = GetUser(newLeaderId);

            var oldLeaderId = Detail.Leader.User.Id;
            var oldLeader = GetUser(oldLeaderId);

            // If the new leader is also the old leader, the rank ends at 4, because the second
            // assignment wins.
            newLeader.User.AllianceMembership.Rank = 5;
            oldLeader.User.AllianceMembership.Rank = 4;

            // GetUser throws when the current leader is not in _members.
            Detail.Leader = newLeader;
        }

        /// <summary>
        /// Without PromoteRank nobody is eligible; otherwise only strictly lower-ranked members
        /// are, which excludes the caller.
        /// </summary>
        IEnumerable<UserOutline> GetAvailableRankPromotionMembers(User user)
        {
            // Without the PromoteRank flag the result is empty, whatever the ranks are.
            if (!user.AllianceAuthorityType.HasFlag(AllianceAuthorityType.PromoteRank))
                return Enumerable.Empty<UserOutline>();

            // Lazy: ranks are compared when the sequence is enumerated, not when this method is
            // called.
            return _members
                .Where(x => user.AllianceMembership.Rank > x.User.AllianceMembership.Rank)
                .Select(x => x.User);
        }

        UserOutline GetAvailableRankPromotionMember(User user, int targetUserid)
        {
            return GetAvailableRankPromotionMembers(user).FirstOrDefault(x => x.Id == targetUserid);
        }
    }
}
