/*
 * Gives the city page one access point to the shared game model. Its read-only properties pass
 * through login bonus, ranking event, valiant, badge, alliance mission and tutorial state. Its
 * factory methods build the field, alliance, alliance operation, soldier and hospital group
 * models, and each one gets the same game model. ViewPosition keeps the city view position between
 * page visits: the constructor sets it to DefaultViewPosition, CreateCityViewModel hands it to
 * each new city view model, and CityPage.Dispose writes it back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.Field;
using Belsavio.Pages.Hospital;
using Belsavio.Pages.Soldier;
using WelneLio.Inventories;
using SystemAsync;
using UnityEngine;
using GeneratedCommon.Tasks;
using OperationType = Belsavio.Pages.AllianceOperation.OperationType;

namespace Belsavio.Pages.City
{
    public class CityGroupModel
    {
        private readonly GameModel _game;

        public CityGroupModel(GameModel game)
        {
            _game = game;
            ViewPosition = DefaultViewPosition;
            // Starts the world field position setup without awaiting it, so the constructor
            // returns at once and its result is not observed here.
            game.Field.InitializePresentWorldFieldPositionAsync().FireAndForget();
        }

        /// <summary>
        /// This field is public, static and mutable, so changing it moves the start position of
        /// every CityGroupModel built afterwards. Vector2 is a struct, so instances already built
        /// keep the value they copied.
        /// </summary>
        public static Vector2 DefaultViewPosition = new Vector2(-1000, -600);

        public LoginBonusModel LoginBonusModel
        {
            get
            {
                return _game.LoginBonus;
            }
        }

        public CityModel CityModel
        {
            get
            {
                return _game.City;
            }
        }

        public INotifyItemChangedInventory<AcquiredLoginBonus> AcquiredLoginBonuses
        {
            get
            {
                return LoginBonusModel.AcquiredLoginBonuses;
            }
        }

        /// <summary>
        /// This is private and only used as the fallback argument when
        /// CreateAllianceOperationGroupModel gets neither rally type.
        /// </summary>
        private User Player
        {
            get
            {
                return _game.Repository.User.Item;
            }
        }

        /// <summary>
        /// CreateCityViewModel reads this each time, so setting it between calls changes where the
        /// next city view starts.
        /// </summary>
        public Vector2 ViewPosition { get; set; }

        public INotifyItemChangedInventory<RankingEventOutline> EventOutlines
        {
            get
            {
                return _game.Repository.RankingEventOutlines;
            }
        }

        public IObservable<DataModels.Valiant> ValiantLevelChanged
        {
            get
            {
                return _game.Valiant.LevelChanged;
            }
        }

        public EventModel EventModel
        {
            get
            {
                return _game.Event;
            }
        }

        public INotifyItemChangedInventory<AllianceMissionResult> AllianceMissionResults
        {
            get
            {
                return _game.Repository.AllianceMissionResults;
            }
        }

        public bool HasRequiredAlert
        {
            get
            {
                return _game.Repository.JobRepository.EnemyInfo.HasRequiredAlert;
            }
        }

        public bool IsSinglePlayerTutorial
        {
            get
            {
                return _game.Quest.IsSinglePlayerTutorial;
            }
        }

        public bool CanShowValiantLevelupConfirmDialog
        {
            get
            {
                return _game.Valiant.CanShowValiantLevelupConfirmDialog;
            }
        }

        /// <summary>
        /// システムプレゼントの数に変化があったか
        /// </summary>
        public bool IsSystemGiftCountChanged
        {
            get
            {
                return _game.Badge.IsSystemGiftCountChanged;
            }
        }

        /// <summary>
        /// システムプレゼントの数を取得する
        /// </summary>
        public int SystemGiftCount
        {
            get
            {
                return _game.Badge.GetBadgesCount(BadgeType.SystemGift);
            }
        }


        /// <summary>
        /// システムプレゼントの数のキャッシュ情報を更新する
        /// </summary>
        public void UpdateSystemGiftCountCache()
        {
            _game.Badge.UpdateSystemGiftCountCache();
        }

        public IEnumerable<AcquiredLoginBonus> GetAcquiredDailyBonus()
        {
            return LoginBonusModel.GetAcquiredDailyBonus();
        }

        public IEnumerable<AcquiredLoginBonus> GetAcquiredLimitedBonus()
        {
            return LoginBonusModel.GetAcquiredLimitedBonus();
        }

        public IEnumerable<AcquiredLoginBonus> GetAcquiredUserReturnedBonus()
        {
            return LoginBonusModel.GetAcquiredUserReturnedBonus();
        }

        public IEnumerable<AcquiredLoginBonus> GetAcquiredStampsLimitedBonus()
        {
            return LoginBonusModel.GetAcquiredStampsLimitedBonus();
        }

        /// <summary>
        /// When the invitation condition is not met, no request is made and the returned task has
        /// already completed with null. Callers must therefore handle a null response as the "not
        /// eligible" case.
        /// </summary>
        public Task<ActivateInvitationCodeResponse?> ActivateInvitationCodeAsync()
        {
            if (_game.Invitation.IsAchievedCondition)
            {
                return _game.Invitation.ActivateInvitationCodeAsync();
            }
            else
            {
                return Task.FromResult(default(ActivateInvitationCodeResponse?));
            }
        }

        public CityViewModel CreateCityViewModel()
        {
            return new CityViewModel(_game, ViewPosition);
        }

        /// <summary>
        /// A tracked job id takes priority. For example, trackJobId 42 gives TrackJob(pos, 42), and
        /// null gives Watch(pos, true).
        /// </summary>
        public FieldGroupModel CreateFieldGroupModel(PositionVector pos, int? trackJobId)
        {
            return trackJobId.HasValue ?
                new FieldGroupModel(_game, FieldGroupSetting.TrackJob(pos, trackJobId.Value)) :
                new FieldGroupModel(_game, FieldGroupSetting.Watch(pos, true));
        }

        public AllianceGroupModel CreateAllianceGroupModel(AllianceGroupSetting setting)
        {
            return new AllianceGroupModel(_game, setting);
        }

        public AllianceOperationGroupModel CreateAllianceOperationGroupModel(OperationType operationType)
        {
            // Only the two rally types are passed on as an operation type. Any other value goes to
            // the constructor that takes the current player instead.
            switch (operationType)
            {
                case OperationType.SentRallyAttack:
                    return new AllianceOperationGroupModel(_game, OperationType.SentRallyAttack);
                case OperationType.ReceivedRallyAttack:
                    return new AllianceOperationGroupModel(_game, OperationType.ReceivedRallyAttack);

                default:
                    return new AllianceOperationGroupModel(_game, Player);
            }
        }

        public SoldierGroupModel CreateSoldierGroupModel(SoldierType type)
        {
            // This stays null for any type other than Offense or Defense, and SoldierGroupModel is
            // then built with that null setting.
            SoldierGroupSetting setting = null;

            switch (type)
            {
                case SoldierType.Offense:
                    setting = SoldierGroupSetting.ToOffenseSoldier();
                    break;

                case SoldierType.Defense:
                    setting = SoldierGroupSetting.ToDefenseSoldier();
                    break;

                default:
                    break;
            }

            return new SoldierGroupModel(_game, setting);
        }

        public HospitalGroupModel CreateHospitalGroupModel(HealingType type)
        {
            return new HospitalGroupModel(_game, new HospitalGroupSetting(type));
        }
    }
}
