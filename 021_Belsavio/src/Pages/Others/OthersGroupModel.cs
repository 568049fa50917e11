/*
 * Gives the Others pages one shared entry point into the game model. It creates a fresh page model
 * for each page on request, passing itself in, and exposes the game's sub-models and repositories
 * that those page models read through it. It also builds help content from help groups, creates
 * models that lead to other page groups, and carries the setting that picks the first Others
 * state.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Announcement;
using Belsavio.Pages.Field;
using Belsavio.Pages.Help;
using WelneLio;
using WelneLio.Inventories;
using System.Linq;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Others {
	public class OthersGroupModel {
		readonly GameModel _game;

		/// <summary>
		/// Without a setting, the group starts in the Top state.
		/// </summary>
		public OthersGroupModel( GameModel game ) {
			_game = game;
      InitializingSetting = OthersGroupModelSetting.ToTop();
    }

		public OthersGroupModel( GameModel game, OthersGroupModelSetting initializingSetting ) {
			_game = game;
			InitializingSetting = initializingSetting;
		}

		/// <summary>
		/// Each Get method builds a new page model on every call; no instance is cached here.
		/// </summary>
		public OthersPageModel GetOthers() {
			return new OthersPageModel( this );
		}

		public OthersWorldSelectionPageModel GetOthersWorldSelection() {
			return new OthersWorldSelectionPageModel( this );
		}

		public OthersSystemGiftPageModel GetOthersSystemGift() {
			return new OthersSystemGiftPageModel( this );
		}

		public OthersBlacklistPageModel GetOthersBlacklist() {
			return new OthersBlacklistPageModel( this );
		}

		public OthersGameOptionPageModel GetOthersGameOption() {
			return new OthersGameOptionPageModel( this );
		}

		public OthersPortableAccountPageModel GetOthersPortableAccount() {
			return new OthersPortableAccountPageModel( this );
		}

		public OthersSupportPageModel GetOthersSupport() {
			return new OthersSupportPageModel( this );
		}

		public OthersPreloadPageModel GetOthersPreload() {
			return new OthersPreloadPageModel( this );
		}

    public OthersAccountPageModel GetOthersAccount() {
      return new OthersAccountPageModel( this );
    }

		/// <summary>
		/// These properties read the game model on every access rather than keeping their own
		/// references; ConfigModel and Config return the same game config.
		/// </summary>
		internal OptionModel OptionModel {
			get { return this._game.Option; }
		}

		internal InvitationModel InvitationModel {
			get { return this._game.Invitation; }
		}

		internal InventoryModel InventoryModel {
			get { return this._game.Inventory; }
		}

		internal PortableAccountModel PortableAccountModel {
			get { return this._game.PortableAccount; }
		}

		internal GameConfig ConfigModel {
			get { return this._game.Config; }
		}

		internal BadgeModel BadgeModel {
			get { return this._game.Badge; }
		}

		internal AnnouncementModel AnnouncementModel {
			get { return this._game.Announcement; }
		}

		internal LoginModel LoginModel {
			get { return this._game.Login; }
		}

		internal ColosseumTeleportModel ColosseumTeleportModel {
			get { return this._game.ColosseumTeleport; }
		}

		public World PresentWorld {
			get { return this._game.Repository.World.Item; }
		}

		internal GameConfig Config {
			get { return this._game.Config; }
		}

		public OthersGroupModelSetting InitializingSetting { get; set; }

		/// <summary>
		/// Both help lookups pass a fixed help group id to GetHelpContentModels.
		/// </summary>
		public HelpDetailContentModel[] GetKnownIssueContentModels() {
			return this.GetHelpContentModels( 13000 );
		}

		public HelpDetailContentModel[] GetFaqContentModels() {
			return this.GetHelpContentModels( 1000 );
		}

		/// <summary>
		/// A missing group, or one with no items, gives an empty array rather than null.
		/// </summary>
		private HelpDetailContentModel[] GetHelpContentModels( int groupId ) {
			var group = this._game.Help.GetGroup( groupId );
			if( group == null || group.Items == null ) {
				return Enumerable.Empty<HelpDetailContentModel>().ToArray();
			}
			return group.Items.Select( item => ToContentModel( item ) ).ToArray();
		}

		/// <summary>
		/// Resolves each master id of the item to its help entry, keeping their order, under the
		/// item's title.
		/// </summary>
		private HelpDetailContentModel ToContentModel( HelpGroupMasterItem item ) {
			var contentItemModels = item.MasterIds.Select( id => new HelpDetailContentItemModel( this._game.Help.GetHelp( id ) ) ).ToArray();
			return new HelpDetailContentModel( item.Title, contentItemModels );
		}

		/// <summary>
		/// HelpMasterとCommonMasterをクリアします。
		/// Debug用でこの機能を使うとマスター情報の整合性が崩れる可能性があります。
		/// </summary>
		public void ClearMasterStorage() {
			this._game.ClearMasterStorage();
		}

		public Belsavio.Pages.Startup.PortableAccountDialogModel CreatePortableAccountDialogModel( Belsavio.Pages.Startup.PortableAccountDialogModel.PortableAccountDialogType type ) {
			return new Belsavio.Pages.Startup.PortableAccountDialogModel( this._game, type );
		}

		/// <summary>
		/// A null id is passed on unchanged; the group is always created with the Other navigation
		/// type.
		/// </summary>
		public AnnouncementGroupModel CreateAnnouncementGroupModel( int? id = null ) {
			return new AnnouncementGroupModel( this._game, id, AnnouncementNavigationType.Other );
		}

		/// <summary>
		/// The new field group's watch setting is centred on the centre of the world's field range.
		/// </summary>
		public FieldGroupModel CreateFieldGroupModel( World world ) {
			var range = this.Field.GetFieldRange( world );
			return new FieldGroupModel(
				this._game,
				FieldGroupSetting.Watch( range.Center.AsVector(), world, false )
				);
		}

		internal FieldModel Field {
			get { return this._game.Field; }
		}

		internal BlacklistModel BlacklistModel {
			get { return this._game.Blacklist; }
		}

		internal INotifyItemChangedItem<bool> IsPortableAccountRegistered {
			get { return this._game.Repository.UserRepository.IsPortableAccountRegistered; }
		}

		/// <summary>
		/// Logging out here only deletes the stored login token.
		/// </summary>
		internal void LogoutPortableAccount() {
			this._game.Login.DeleteLoginToken();
		}

		internal INotifyItemChangedItem<ColosseumInfo> ColosseumInfo {
			get { return this._game.Repository.ColosseumInfo; }
		}

		internal BuildingRepository BuildingRepository {
			get { return this._game.Repository.BuildingRepository; }
		}

		internal UserRepository UserRepository {
			get { return this._game.Repository.UserRepository; }
		}

		internal JobRepository JobRepository {
			get { return this._game.Repository.JobRepository; }
		}

		internal EventRepository EventRepository {
			get { return this._game.Repository.EventRepository; }
		}

		/// <summary>
		/// Reads the code of the current user item on each access.
		/// </summary>
		internal int UserCode {
			get { return this._game.Repository.UserRepository.User.Item.Code; }
		}

		internal bool IsSocialSignIn {
			get { return this._game.Option.IsSocialSignIn; }
		}

		internal void UpdateSystemGiftCountCache() {
			this._game.Badge.UpdateSystemGiftCountCache();
		}
	}
}
