/*
 * Holds the data shared by the pages of the profile group: the game model, its profile model and
 * the setting that picks the first page. It builds the view model for the editing page and a group
 * model for the memorial title pages. It reads the current icon id live from the user repository
 * on every access. It fetches the list of available user icons and keeps it for later calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Pages.MemorialTitle;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// プロフィールグループに共通するページデータを保持するクラスです。
	/// </summary>
	public class ProfileGroupModel
	{
		private GameModel _game;
		private IEnumerable<Icon> _availableIcons;

		public ProfileGroupModel(GameModel game)
		{
			_game = game;
			ProfileModel = game.Profile;
			InitializingSetting = ProfileGroupSetting.Default;
		}

		public ProfileGroupModel(GameModel game, ProfileGroupSetting setting) : this(game)
		{
			InitializingSetting = setting;
		}

		public ProfileModel ProfileModel { get; private set; }

		public int SelectedUserIconId
		{
			get { return _game.Repository.User.Item.ImageId; }
		}

		public ProfileGroupSetting InitializingSetting { get; set; }

		public ProfileEditingViewModel CreateProfileEditingViewModel()
		{
			return new ProfileEditingViewModel(
				_game.Repository.UserRepository,
				_game.Profile);
		}

		public MemorialTitleGroupModel CreateMemorialTitleGroupModel()
		{
			return new MemorialTitleGroupModel(_game);
		}

		/// <summary>
		/// Once a fetch has delivered the list, later calls return it at once through a completed
		/// task. Until then, each call starts its own fetch.
		/// </summary>
		public Task<IEnumerable<Icon>> GetAvailableUserIconsAsync(CancellationToken ct)
		{
			if (_availableIcons != null)
			{
				return Task.FromResult(_availableIcons);
			}

			return ProfileModel
				.GetAvailableUserIconsAsync()
				.OnSuccess(t =>
				{
					_availableIcons = t;
					return t;
				});
		}
	}
}
