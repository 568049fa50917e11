/*
 * Holds an in-memory set of alliances and applies alliance actions to it. The constructor seeds
 * five alliances, each with a leader, ten generated members, random hero levels and powers, and
 * the same three pending join requests. Later methods find an alliance in _list, either by the
 * user's alliance summary, by id or by membership, and forward the action to that Alliance object.
 * Creating adds an entry to the list, and dissolving removes one. The Random is seeded from the
 * clock, so the generated levels, powers and titles differ on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Mock.Alliance
{
    class AllianceManager
    {
        readonly User[] _allianceLeaderTable;
        readonly MemorialTitleMock _memorialTitleMock;

        /// <summary>
        /// 一時的にAlliance含むデータ構造を取得する用途で用いる
        /// </summary>
        public IEnumerable<Belsavio.Mock.Alliance.Alliance> List { get { return _list.AsEnumerable(); } }
        List<Belsavio.Mock.Alliance.Alliance> _list = new List<Belsavio.Mock.Alliance.Alliance>();

        public AllianceManager(UserMock userMock, MemorialTitleMock memorialTitleMock)
        {
            // 必要情報はホスト側だけがもってればいい
            var r = new Random((int)DateTime.Now.Ticks);

            _memorialTitleMock = memorialTitleMock;

            // r.Next(1, heroLv) excludes its upper bound, so every generated level is between 1
            // and 7.
            var heroLv = 8;

            _allianceLeaderTable = new[]
            {
                userMock.CreateUser (1000500, 500, r.Next (1, heroLv), "あの人").CreateAlliance (5000, exp: 1500),
                userMock.CreateUser (1000600, 600, r.Next (1, heroLv), "いの人").CreateAlliance (5001),
                userMock.CreateUser (1000700, 700, r.Next (1, heroLv), "うの人").CreateAlliance (5002),
                userMock.CreateUser (1000800, 800, r.Next (1, heroLv), "えの人").CreateAlliance (5003),
                userMock.CreateUser (1000900, 900, r.Next (1, heroLv), "おの人").CreateAlliance (5004),
            };

            var allianceNumber = 0;

            foreach(var leader in _allianceLeaderTable)
            {
                var alliance = new Belsavio.Mock.Alliance.Alliance();
                var ao = leader.Alliance;
                var members = new List<UserForAlliance>();
                var powers = new List<int>();

                // Powers range from 0 to 999999. The alliance power below is the sum of the
                // leader's and all ten members' powers.
                var leaderPower = r.Next(1000000);

                //リーダー追加
                var userForAlliance = leader.ToUserForAlliance(leaderPower);
                members.Add(userForAlliance);
                powers.Add(leaderPower);

                //それ以外
                for(var memberNumber = 0; memberNumber < 10; memberNumber++)
                {
                    // Member ids and codes count up from the leader's. If a leader's Id is
                    // 1000500, its members get 1000501 to 1000510. Seeded values 100 apart
                    // therefore never collide.
                    var uid = leader.Id + (memberNumber + 1);
                    var code = leader.Code + (memberNumber + 1);
                    var heroStatus = r.Next(1, heroLv);
                    var name = leader.Name + "の部下" + (memberNumber + 1).ToString();
                    var comment = name + "のコメント";
                    var leaderUid = memberNumber == 0 ? null : (int?)memberNumber + 1;
                    // Only the first member is MilitaryMinister and the second is ForeignMinister; the rest have no
                    // rank.
                    var rank = memberNumber == 0 ? (AllianceAssignmentType?)AllianceAssignmentType.MilitaryMinister : memberNumber == 1 ? (AllianceAssignmentType?)AllianceAssignmentType.ForeignMinister : null;
                    var allianceMembership = new AllianceMembership(1, rank);
                    // Every member gets an outline built from the leader's hero, not a hero of its
                    // own.
                    var vc = new Belsavio.DataModels.ValiantOutline(leader.Hero.Info, leader.Hero.EquipmentSlots, leader.Hero.Equipments);
                    const int HeroPhase = 1;
                    var mt = memorialTitleMock.Choice(true, r);
                    // Each member is built already pointing at the leader's alliance outline ao,
                    // with membership value 1 and the rank chosen above.
                    var member = new User(uid, code, heroStatus, name, comment, mt, null, ao, allianceMembership, vc, 1, null);
                    var memberPower = r.Next(1000000);
                    var memberforAlliance = member.ToUserForAlliance(memberPower);

                    members.Add(memberforAlliance);
                    powers.Add(memberPower);
                }

                var description = "みんな集まれ～＼(^o^)／";
                var title = memorialTitleMock.Choice(false, r);

                // The recruit flag is true for the first, third and fifth seeded alliances,
                // because allianceNumber starts at 0. The alliance's memorial title comes from
                // Choice(false, r), while members' titles come from Choice(true, r).
                var addalliance = alliance.Create(userForAlliance, ao.Id, ao.Name, ao.Tag, description, powers.Sum(), ao.IconImageId, allianceNumber % 2 == 0, ao.LanguageCode, members, ao.Exp, title);

                //脱退ボタン表示確認用ダミー
                //ユーザを作って参加申請出す
                addalliance.JoinRequest(userMock.CreateUser(3000, 3000, 1, "ほえー"), 10000);
                // Each seeded alliance gets new User objects for the same three ids, 3000 to 3002,
                // so those three ids have pending requests at every alliance.
                addalliance.JoinRequest(userMock.CreateUser(3001, 3001, 1, "ふわー"), 12345);
                addalliance.JoinRequest(userMock.CreateUser(3002, 3002, 1, "わはー"), 123456);

                _list.Add(addalliance);

                allianceNumber++;
            }
        }

        /// <summary>
        /// The given leader's membership is overwritten with value 5. The alliance also gets two
        /// fixed members, 7777 and 7778, and both share one AllianceMembership instance. The object
        /// added to _list is the one Create is called on, and it is added before Create runs.
        /// </summary>
        public Belsavio.Mock.Alliance.Alliance Create(UserForAlliance leader, int id, string name, string tag, string description, int power, int symbolImageId, string languageCode)
        {
            //ターゲットではすでに作られている自分のプロフィールから最新の所属情報をとればいい
            leader.User.AllianceMembership = new AllianceMembership(5, null);

            //参加者
            var am = new AllianceMembership(1, null);
            var u1 = new User(7777, 1, 1, "じゃじゃまるクン", "", null, null, null, am, null, 1, null);
            var u2 = new User(7778, 2, 1, "はなまるクン", "", null, null, null, am, null, 1, null);
            var members = new[] { leader, u1.ToUserForAlliance(1800), u2.ToUserForAlliance(1500) };
            var alliance = new Belsavio.Mock.Alliance.Alliance();
            _list.Add(alliance);

            var a = alliance.Create(leader, id, name, tag, description, power, symbolImageId, false, languageCode, members.AsEnumerable(), null, null);

            // The two fixed members get the created alliance's outline only after Create returns,
            // because the outline does not exist before that.
            u1.Alliance = a.Outline;
            u2.Alliance = a.Outline;

            return a;
        }
        
        public Belsavio.Mock.Alliance.Alliance GetAlliance(IUser user)
        {
            // Matches on the user's AllianceSummary.Id and throws if no alliance has that id.
            var a = List.First(x => user.AllianceSummary.Id == x.Outline.Id);
            return a;
        }

        public Belsavio.Mock.Alliance.Alliance GetAllianceOrDefault(int userId)
        {
            // Searches the member lists instead of the user's summary, and returns null when the
            // user belongs to no alliance.
            var a = List.FirstOrDefault(x => x.Members.Any(y => y.Id == (Identity)userId));
            return a;
        }

        /// <summary>
        /// 同盟脱退
        /// </summary>
        public void LeaveAlliance(int allianceId, User user)
        {
            var a = GetAlliance(user);

            // A non-leader is removed with Kick. The leader cannot leave this way and gets
            // InvalidOperationException.
            if(a.Detail.LeaderUserId != user.Id)
            {
                a.Kick(user.Id);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 同盟参加申請
        /// </summary>
        public AllianceDetail RequestJoinAlliance(int allianceId, User user)
        {
            var alliance = _list.FirstOrDefault(x => x.Outline.Id == allianceId);

            // The request is made with the value 50.
            var detail = alliance.JoinRequest(user, 50);

            //受理時は他の申請を消す
            if(detail != null)
            {
                foreach(var it in _list.Where(x => !(x.Outline.Id == allianceId)))
                {
                    it.CancelJoinRequest(user);
                }
            }

            return detail;
        }

        /// <summary>
        /// 同盟参加申請キャンセル
        /// </summary>
        public void CancelAllianceJoinRequest(int allianceId, User user)
        {
            // Throws if no alliance has this id.
            var alliance = _list.First(x => x.Outline.Id == allianceId);

            alliance.CancelJoinRequest(user);
        }

        public void AdministerAlliance(User user, AllianceAdministration ad)
        {
            var a = GetAlliance(user);

            // The object's real type must match its Discriminator, or the cast throws. A
            // discriminator not listed here does nothing. PromoteRank and KickOut also receive the
            // acting user, and ChangeMemorialTitle receives the title mock.
            switch (ad.Discriminator)
            {
                case AllianceAdministrationType.PromoteRank:
                    a.AdministerPromoteRank(user, (AllianceAdministrationPromoteRank)ad);
                    break;

                case AllianceAdministrationType.KickOut:
                    a.AdministerKickOut(user, (AllianceAdministrationKickOut)ad);
                    break;

                case AllianceAdministrationType.Rename:
                    a.AdministerRename((AllianceAdministrationRename)ad);
                    break;

                case AllianceAdministrationType.EditDescription:
                    a.AdministerEditDescription((AllianceAdministrationEditDescription)ad);
                    break;

                case AllianceAdministrationType.ChangeMemorialTitle:
                    a.AdministerChangeMemorialTitle(_memorialTitleMock, (AllianceAdministrationChangeMemorialTitle)ad);
                    break;

                case AllianceAdministrationType.UpdateAllianceIcon:
                    a.AdministerUpdateAllianceIcon((AllianceAdministrationUpdateAllianceIcon)ad);
                    break;

                case AllianceAdministrationType.Recruit:
                    a.AdministerRecruit((AllianceAdministrationRecruit)ad);
                    break;

                case AllianceAdministrationType.ApproveApplicants:
                    a.AdministerApproveApplicants((AllianceAdministrationApproveApplicants)ad);
                    break;

                case AllianceAdministrationType.Induce:
                    a.AdministerInduce((AllianceAdministrationInduce)ad);
                    break;

                case AllianceAdministrationType.Assign:
                    a.AdministerAssign((AllianceAdministrationAssign)ad);
                    break;

                case AllianceAdministrationType.SwitchLeader:
                    a.AdministerSwitchLeader((AllianceAdministrationSwitchLeader)ad);
                    break;

                case AllianceAdministrationType.Dissolve:
                    // Dissolve is handled by the manager instead of the alliance, because removing
                    // from _list needs the manager's list.
                    AdministerDissolve(a);
                    break;
            }
        }

        /// <summary>
        /// Members are cleared before the alliance leaves the list, so no lookup by membership
        /// still finds them in it.
        /// </summary>
        void AdministerDissolve(Alliance alliance)
        {
            alliance.ClearMembers();
            _list.Remove(alliance);
        }
    }
}
