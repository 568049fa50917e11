/*
 * StartupGroupModel is the shared entry point that startup pages use to reach the GameModel. It
 * creates per-page models that refer back to it, forwards login, logout, master storage clearing
 * and hero initialization, and reads values such as movie volume, user code and the alert and
 * announcement flags from the game. The hero selection, opening and preload page models keep the
 * group reference only as a private member. The title page model exposes it, and also captures the
 * client version and user code when it is created.
 */
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Login.Progress;
using UniRx;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Startup
{
	public class StartupGroupModel
	{
		private readonly GameModel _game;

		public StartupGroupModel(GameModel game)
		{
			this._game = game;
		}

		/// <summary>
		/// Each Get call builds a new page model; none is cached, so each caller gets its own
		/// instance that shares this group.
		/// </summary>
		public StartupTitlePageModel GetStartupTitle()
		{
			return new StartupTitlePageModel(this);
		}

		public StartupOpeningPageModel GetStartupOpening()
		{
			return new StartupOpeningPageModel(this);
		}

		public StartupPreloadPageModel GetStartupPreload()
		{
			return new StartupPreloadPageModel(this);
		}

		public StartupHeroSelectionPageModel GetStartupHeroSelection()
		{
			return new StartupHeroSelectionPageModel(this);
		}

		internal GameModel Game
		{
			get { return _game; }
		}

		internal AnnouncementModel AnnouncementModel
		{
			get { return _game.Announcement; }
		}
		
		internal float MovieVolume
		{
			get { return _game.Quest.MovieVolume; }
		}

		internal string UserCode
		{
			get
			{
				// Gives an empty string when no user has logged in yet, and otherwise the latest
				// login user's code as text.
				return Game.Login.LatestLoginUser != null ? 
					Game.Login.LatestLoginUser.Code.ToString() : string.Empty;
			}
		}

		/// <summary>
		/// The caller's listener and synchronization context are passed straight through, so
		/// progress reports arrive on the context the caller supplies.
		/// </summary>
		public Task AwaitLogin(CancellationToken ct, TaskInteraction.Listener<StartupProgress> manualListener, System.Threading.SynchronizationContext synchronizationContext)
		{
			// stopOnError is false, so after an error the login resumes at its first step.
			return _game.Login.AwaitLogin(ct, synchronizationContext, manualListener: manualListener, stopOnError: false);
		}

		internal void Logout()
		{
			_game.Login.Logout();
		}

		public void ClearMasterStorage()
		{
			this._game.ClearMasterStorage();
		}

		/// <summary>
		/// アナウンスモデルインスタンスを生成します.
		/// </summary>
		/// <returns>アナウンスモデルインスタンス</returns>
		public Announcement.AnnouncementGroupModel CreateAnnouncementGroupModel()
		{
			return new Announcement.AnnouncementGroupModel(
				this._game,
				null,
				Announcement.AnnouncementNavigationType.StartUp);
		}
		
		public StartupHeroSelectionViewModel CreateStartupHeroSelectionViewModel()
		{
			// The list that is offered comes from the game's initial valiant template masters,
			// together with the game's option model.
			return new StartupHeroSelectionViewModel(this._game.Valiant.InitialValiantTemplateMasters, this._game.Option);
		}

		/// <summary>
		/// Each read of these flags goes to live game state, so callers see the current value
		/// rather than a copy.
		/// </summary>
		public bool HasRequiredAlert
		{
			get { return _game.Jobs.Repository.EnemyInfo.HasRequiredAlert; }
		}

		public bool AllAnnouncementsAreRead
		{
			get { return _game.Announcement.IsReadAllAnnouncements; }
		}

		public Task InitializeHeroAsync(int templateId)
		{
			return this._game.Login.InitializeHeroAsync(templateId);
		}

		internal SmallMasterLoadingTips GetLoadingTipsMasters()
		{
			return _game.Masters.LoadingTips;
		}
	}

	public class StartupHeroSelectionPageModel
	{
		public StartupHeroSelectionPageModel(StartupGroupModel groupModel)
		{
			this.GroupModel = groupModel;
		}

		private StartupGroupModel GroupModel { get; set; }
	}

	public class StartupOpeningPageModel
	{
		public StartupOpeningPageModel(StartupGroupModel groupModel)
		{
			this.GroupModel = groupModel;
		}

		private StartupGroupModel GroupModel { get; set; }
	}

	public class StartupPreloadPageModel
	{
		public StartupPreloadPageModel(StartupGroupModel groupModel)
		{
			this.GroupModel = groupModel;
		}

		private StartupGroupModel GroupModel { get; set; }
	}

	/// <summary>
	/// 　StartupTitleページのデータコンテキスト
	/// </summary>
	public class StartupTitlePageModel
	{
		public StartupTitlePageModel(StartupGroupModel groupModel)
		{
			GroupModel = groupModel;

			var config = groupModel.Game.Config;
			ClientVersion = config.ClientVersion;
			// The user code is captured once here, so a later login is not reflected until
			// GetStartupTitle creates a new model.
			UserCode = groupModel.UserCode;
		}

		public StartupGroupModel GroupModel { get; private set; }
		public string ClientVersion { get; private set; }
		public string UserCode { get; private set; }

		/// <summary>
		/// Forwards to the group, which clears master storage on the game.
		/// </summary>
		public void ClearMasterStorage()
		{
			this.GroupModel.ClearMasterStorage();
		}
	}
}
