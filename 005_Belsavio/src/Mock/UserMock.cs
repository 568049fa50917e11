/*
 * Builds fake users, valiants, heroes and equipment slots from master data for mock use. Each
 * entry point fills in random values when optional arguments are absent. It routes through
 * CreateValiantInfo and CreateEquipmentSlots, which look up the valiant master through the shared
 * repository. One Random instance is shared by every method, so repeated calls give different
 * values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;

namespace Belsavio.Mock {
    internal class UserMock {
        /// <summary>
        /// Master lookup source; every valiant master id passed in below must resolve here.
        /// </summary>
        readonly MasterRepository _masters;
        readonly MemorialTitleMock _memorialTitleMock;
        /// <summary>
        /// Shared by every method, so results vary between calls and are not reproducible.
        /// </summary>
        readonly Random _random = new Random();

        public UserMock(MasterRepository masters, MemorialTitleMock memorialTitleMock) {
            _masters = masters;
            _memorialTitleMock = memorialTitleMock;
        }

        /// <summary>
        /// The hero outline is owned by the user's own id, and the home world is fixed at 1.
        /// </summary>
        public User CreateUser(
            int id,
            int code,
            int imageId,
            string name,
            string comment = null,
            string cityName = null,
            string heroName = null,
            int? heroExp = null,
            AllianceOutline alliance = null,
            int? templateId = null,
            MemorialTitleOutline memorialTitle = null) {

            // A null comment becomes a fixed default greeting.
            comment = comment ?? "よろしく";
            // The memorial title is picked at random on every call.
            var title = _memorialTitleMock.Choice(true, _random);

            return new User(
                id: id,
                code: code,
                imageId: imageId,
                name: name,
                comment: comment,
                memorialTitle: title,
                effectiveTitleMasterId: null,
                alliance: alliance,
                allianceMembership: null,
                hero: CreateHeroOutline(id, heroExp, templateId),
                homeWorldId: 1,
                visitingWorldId: null
                ).With(_masters);
        }

        public ValiantOutline ToOutline(Valiant valiant) {
            var info = valiant.Info;
            return new ValiantOutline(info, null, null);
        }

        public IEnumerable<ValiantOutline> ToOutlines(IEnumerable<Valiant> valiants) {
            // A null sequence returns null rather than an empty sequence, and the projection runs
            // lazily.
            return valiants?.Select(x => new ValiantOutline(x.Info, null, null));
        }

        public ValiantOutline CreateHeroOutline(int ownerId, int? exp = null, int? templateId = null) {
            // The hero always uses valiant id 1 and master id 1.
            return CreateValiantOutline(1, ownerId, 1, exp, templateId).With(_masters);
        }

        public ValiantOutline CreateServantOutline(int ownerId, int? masterId = null, int? exp = null) {
            // Next(2, 4) excludes its upper bound, so a missing master id becomes 2 or 3.
            var mId = masterId ?? _random.Next(2, 4);
            return CreateValiantOutline(1, ownerId, mId, exp);
        }

        public ValiantOutline CreateValiantOutline(int id, int ownerId, int masterId, int? exp = null, int? templateId = null) {
            // A missing exp becomes a random value from 1 to 499.
            var e = exp ?? _random.Next(1, 500);
            var equipments = new Equipment[]{
                new Equipment(1, 1, 1, new[]{new EnhancerSlot(1)}, null)
            };
            // Slots are built with no equipment list, so accessory slots get id 1 and other slots
            // stay empty.
            return new ValiantOutline(CreateValiantInfo(id, ownerId, masterId, e, templateId), CreateEquipmentSlots(_masters.GetValiant(masterId).Equipments, null).ToArray(), equipments);
        }

        public ValiantInfo CreateValiantInfo(
            int id,
            int ownerId,
            int masterId,
            int exp,
            int? templateId = null,
            Equipment[] equipments = null) {
            // If the master id is absent from the repository, master.Equipments is read from a
            // null reference.
            var master = _masters.GetValiant(masterId);
            var es = CreateEquipmentSlots(master.Equipments, equipments);
            if (equipments?.Any() ?? false) {
                var e = equipments.First();
                var slot = es.FirstOrDefault(x => x.Part == e.Part);
                if (slot != null) slot.Part = e.Part;
            }
            return new ValiantInfo(
                id: id,
                ownerUserId: ownerId,
                masterId: masterId,
                templateId: templateId ?? 1,
                skinTemplateId: null,
                exp: exp);
        }

        /// <summary>
        /// Runs lazily, so the equipment list is built on first enumeration. Each availability
        /// yields Quantity slots, in order.
        /// </summary>
        internal IEnumerable<EquipmentSlot> CreateEquipmentSlots(IEnumerable<EquipmentAvailability> equipmentAvailabilities, Equipment[] equipments) {
            var lstEquipments = equipments.EmptyIfNull().With(_masters).ToList();
            foreach (var e in equipmentAvailabilities) {
                for (var i = 0; i < e.Quantity; i++) {
                    // With no equipment list, accessory slots default to equipment id 1.
                    if (equipments == null && e.Part == BodyPart.Accessory) {
                        yield return new EquipmentSlot(e.Part, 1);
                        continue;
                    }

                    if (equipments == null) {
                        yield return new EquipmentSlot(e.Part, null);
                        continue;
                    }

                    // With a list, each slot takes the first unused equipment of the same part.
                    // Removing it stops one item from filling two slots. Example: two weapon slots
                    // and one weapon with id 7 give (Weapon, 7) then (Weapon, null).
                    var find = lstEquipments.FirstOrDefault(x => x.Part == e.Part);
                    if (find != null) {
                        lstEquipments.Remove(find);
                        yield return new EquipmentSlot(e.Part, find.Id);
                        continue;
                    }
                    yield return new EquipmentSlot(e.Part, null);
                }
            }
        }

        public ValiantHero CreateHero(int id, int ownerId, int? exp = null) {
            var e = exp ?? _random.Next(1, 500);

            // Both recoverable sets share this timestamp, so their server times match.
            var baseTime = DateTime.Now;
            // FriendshipPoints pairs each template of master 1 with a random point via Zip, which
            // stops at the shorter sequence.
            return new ValiantHero() {
                StatusType = HeroStatusType.Active,
                Info = CreateValiantInfo(id, ownerId, 1, e),
                FriendshipPoints = _masters.GetValiant(1).TemplateMasters.Zip(CreateFriendshipPoint(1), (t, p) => new ValiantFriendshipPoint(t.Id, p, 0)).ToArray(),
                BattleIncrements = new RecoverableValueSet {
                    ServerTime = baseTime,
                    Items = new[] {
                        ParameterCode.Life.Current(1500, 1000, 1600)
                    }
                },
                BossIncrements = new RecoverableValueSet {
                    ServerTime = baseTime,
                    Items = new[] {
                        ParameterCode.Energy.Current(16, 5, 30)
                    }
                },
                Skills = new AbilityLearning[]{
                    new AbilityLearning(1, 1, 1)
                }
            };
        }

        /// <summary>
        /// Yields one random non-negative int per template of the master. An unknown master id
        /// gives a single 0.
        /// </summary>
        IEnumerable<int> CreateFriendshipPoint(int id) {
            var master = _masters.GetValiant(id);
            if (master != null) {
                foreach (var t in master.TemplateMasters) {
                    yield return _random.Next();
                }
            }
            else {
                yield return 0;
            }
        }
    }
}
