namespace Belsavio.Development
{
	using WelneLio.ComponentModel;
	using WelneLio.Storage;

	using Belsavio.Models;

	/// <summary>
	/// How the debug info dialog logs in to Torvatra.
	/// </summary>
	public class TorvatraLoginOption
	{
	}

	/// <summary>
	/// The debug info dialog's model: the game, the storage it reads and writes, and the Torvatra
	/// login option.
	/// </summary>
	public class DebugInfoDialogModel : DisposeOnDetachingBindableBase
	{
		GameModel _game;
		IKeyValueStorage _storage;
		TorvatraLoginOption _torvatraLoginOption;

		public DebugInfoDialogModel(GameModel game, IKeyValueStorage storage, TorvatraLoginOption torvatraLoginOption)
		{
			_game = game;
			_storage = storage;
			_torvatraLoginOption = torvatraLoginOption;
		}
	}

	public class DevelopmentMenuDialogModel : DisposeOnDetachingBindableBase
	{
	}

	public class EntryBaseUrlDialogModel : DisposeOnDetachingBindableBase
	{
		GameModel _game;

		public EntryBaseUrlDialogModel(GameModel game)
		{
			_game = game;
		}
	}

	public class EntryTorvatraUrlDialogModel : DisposeOnDetachingBindableBase
	{
		GameModel _game;

		public EntryTorvatraUrlDialogModel(GameModel game)
		{
			_game = game;
		}
	}
}
