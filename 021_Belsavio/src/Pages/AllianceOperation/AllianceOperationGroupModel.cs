/*
 * Holds the game model and decides which operation detail and rally attack models to build. Each
 * constructor sets Type in its own way: passed in (default CrystalCastel), from the other user's
 * relationship, or from a rally attack through SetSelectedRallyAttack. GetDetailViewModel switches
 * on Type to choose one of three detail view models. Rally attack page models receive this
 * instance and call back into its binding, march and field helpers. SetMarchDestination must run
 * before CreateFieldMarchDialogModel, which reads the stored destination. The game-backed
 * properties read _game each time they are used.
 */
namespace Belsavio.Pages.AllianceOperation
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading;
	using WelneLio;
	using WelneLio.ComponentModel.Inventories;
	using WelneLio.Inventories;
	using Belsavio.DataModels;
	using Belsavio.Models;
	using Belsavio.Pages.Field;
	using System.Threading.Tasks;
	using Job = Belsavio.DataModels.Job;

	public class AllianceOperationGroupModel
    {
        private GameModel _game;
        /// <summary>
        /// Stays null with the first constructor and is set by the IUser constructor, or by
        /// SetSelectedRallyAttack when the promoter's relationship is Other; GetDetailViewModel's
        /// final branch reads _user.Id.
        /// </summary>
        private IUser _user;

        /// <summary>
        /// 自身の作戦を表示する場合のコンストラクタ
        /// </summary>
        public AllianceOperationGroupModel(GameModel game, OperationType type = OperationType.CrystalCastel)
        {
            _game = game;
            Type = type;
        }

        /// <summary>
        /// マップ選択から他プレイヤーの作戦を表示する場合のコンストラクタ
        /// </summary>
        public AllianceOperationGroupModel(GameModel game, IUser user)
        {
            _game = game;
            _user = user;
            // Allied users map to AllianceMember, and every other relationship maps to Player.
            Type = Player.GetRelationship(_user) == UserRelationship.Allied ? OperationType.AllianceMember : OperationType.Player;
        }

        /// <summary>
        /// 襲撃画面から作戦を表示する場合のコンストラクタ
        /// </summary>
        public AllianceOperationGroupModel(GameModel game, RallyAttackInfo info)
        {
	        _game = game;
	        // Type is assigned only inside SetSelectedRallyAttack.
	        SetSelectedRallyAttack(info);
        }

		public IAllianceOperationDetailViewModel GetAllianceOperationDetail()
		{
			return GetDetailViewModel();
		}

		public AllianceOperationRallyAttackPageModel GetAllianceOperationSentRallyAttack()
		{
			return new AllianceOperationSentRallyAttackPageModel(this);
		}

		public AllianceOperationRallyAttackDetailPageModel GetAllianceOperationRallyAttackDetail()
		{
			return new AllianceOperationRallyAttackDetailPageModel(this, _game.Repository);
		}

		public AllianceOperationRallyAttackPageModel GetAllianceOperationReceivedRallyAttack()
		{
			return new AllianceOperationReceivedRallyAttackPageModel(this);
		}

		private AllianceModel Alliance => _game.Alliance;
        private INotifyItemChangedInventory<Reinforcement> Reinforcements => _game.Repository.Reinforcements;
        private SoldierModel Soldier => _game.Soldier;
        private CityModel City => _game.City;
        private JobModel Jobs => _game.Jobs;
        private FieldModel Field => _game.Field;

        public User Player => _game.Repository.User.Item;

        public OperationType Type { get; private set; }

        public INotifyItemChangedInventory<Job> RallyJobs => _game.Repository.JobRepository.RallyJobs;

        public Job PlayerPromotedJob(int rallyAttackId)
        {
	        // Returns the first promoter job whose rally status for the current user has the given
	        // id, or null when none matches or the status is null.
	        return _game.Repository.JobRepository.PromotersJobs.Items.FirstOrDefault(
		        x =>
		        {
					var d = x.ToRallyStatus(_game.Repository.User.Item.Id);
					return d != null && d.Id == rallyAttackId;
				});
        }

        public RallyAttackInfo SelectedRallyAttackInfo { get; private set; }

        public void SetSelectedRallyAttack(RallyAttackInfo info)
        {
	        SelectedRallyAttackInfo = info;
	        // With an Other promoter the view targets the destination's owner: an NPC empire gives
	        // AutonomousCastle, an allied owner gives AllianceMember, any other gives Player;
	        // every other promoter relationship gives RallyAttackDetail.
	        if (info.Promoter.Relationship == UserRelationship.Other)
	        {
		        _user = info.Destination.User;
		        Type = info.Destination.Discriminator == FieldDetailType.NpcEmpire
			        ? OperationType.AutonomousCastle
			        : (_user.Relationship == UserRelationship.Allied ? OperationType.AllianceMember : OperationType.Player);
	        }
	        else
	        {
		        Type = OperationType.RallyAttackDetail;
	        }
        }

        public IAllianceOperationDetailViewModel GetDetailViewModel()
        {
            if (Type == OperationType.CrystalCastel)
            {
                return new AllianceOperationDetailForCrystalCastleViewModel(Player, Alliance, Soldier, Jobs, Field);
            }

            // AllianceMember builds the player-style view with slot and soldier capacity, march
            // distance, received reinforcements only and reinforcement jobs cast to JobMarch.
            // Player, AutonomousCastle and RallyAttackDetail all fall through to the last line.
            if (Type == OperationType.AllianceMember)
            {
                return new AllianceOperationDetailForPlayerViewModel(ReinforcementSlotCapacity, ReinforcementSoldierCapacity, Field.MaxMarchDistance,
                    Reinforcements.Where(reinforcement => reinforcement.Discriminator == ReinforcementType.Received),
                    Alliance.GetReinforcementForPlayerJobs().Select(x => (JobMarch)x), Soldier);
            }

            return new AllianceOperationDetailForAllianceMemberViewModel(_user.Id, Player, Alliance, Soldier, Jobs, Field);
        }

        private int ReinforcementSlotCapacity => Alliance.SmallMasterOperation.BasicReinforcementCount;

        private int ReinforcementSoldierCapacity => City.MilitaryOffice.ReinforcementSoldierCapacity;

        public int RallyAttackCount => _game.Repository.CityAbility.RallyAttackCount;

		public bool IsSinglePlayerTutorial => _game.Quest.IsSinglePlayerTutorial;

		#region FieldMarchDialogModel

		private DestinationStatus DestinationStatus { get; set; }
		private MarchCreationInfo MarchCreationInfo { get; set; }
		private RallyAttackInfo RallyAttackInfo { get; set; }

		internal void SetMarchDestination(DestinationStatus status, RallyAttackInfo rallyAttackInfo = null)
		{
			DestinationStatus = status;
			// A new MarchCreationInfo each call means the next dialog does not reuse creation info
			// from an earlier destination.
			MarchCreationInfo = new MarchCreationInfo();
			RallyAttackInfo = rallyAttackInfo;
		}

		internal FieldMarchDialogModel CreateFieldMarchDialogModel()
		{
			// A stored rally attack gives a rally-marshal option, otherwise a plain march. Total
			// capacity is the destination's remaining capacity.
			var isRm = RallyAttackInfo != null;
			var option = isRm ? OperationCreationOption.RallyMarshall(RallyAttackInfo) : OperationCreationOption.March();
			long totalCapacity = DestinationStatus.CapacityRemainder;
			return new FieldMarchDialogModel(_game, DestinationStatus.FieldDetail, UserRelationship.Self, option, MarchCreationInfo, totalCapacity);
		}

		#endregion

		#region FieldGroupModel

		internal FieldGroupModel CreateFieldGroupModel(IOperationalJob job)
		{
			// The group tracks the job at its current position, using its id converted to int.
			return new FieldGroupModel(_game, FieldGroupSetting.TrackJob(job.GetPosition(), ((IIdentifiable)job).Id.AsInt()));
		}

		#endregion

		#region AllianceOperationRallyAttackPageModel

		public IDisposable BindRallyAttacks(ObservableCollection<AllianceOperationRallyAttackContentModel> list, bool isSent)
		{
			// Each rally attack in the sent or received set is projected into a Top-mode content
			// model inside list. Disposing the returned value ends that binding.
			return Alliance.GetRallyAttacks(isSent).Bind(list, r => new AllianceOperationRallyAttackContentModel(this, Field, r, isSent, _game.Repository.Time,
				RallyAttackContentMode.Top, RallyAttackCount));
		}

		public INotifyItemChangedItem<AllianceOperationRallyAttackContentModel> GetAllianceOperationRallyAttackContentModel(int id, bool isSent)
		{
			// Gives a holder for the single rally attack with the given id, projected in Detail
			// mode.
			return Alliance.GetRallyAttacks(isSent).GetItemHolder(x => x.Id == id, r => new AllianceOperationRallyAttackContentModel(this, Field, r, isSent,
				_game.Repository.Time, RallyAttackContentMode.Detail, RallyAttackCount));
		}

		#endregion

		public Task<BattleAttendee[]> GetSentRallyAttackDetailAsync(int rallyAttackId, CancellationToken ct)
		{
			return Field.GetSentRallyAttackDetailAsync(rallyAttackId, ct);
		}
	}
}
