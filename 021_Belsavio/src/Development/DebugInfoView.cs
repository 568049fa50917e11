namespace Belsavio.Development
{
	using System;

	using WelneLio;
	using WelneLio.ComponentModel;
	using WelneLio.UI.Controls;

	using Belsavio.Models;
	using Belsavio.Pages;

	using UnityEngine;

	/// <summary>
	/// The debug button on the overlay canvas; its data context is a DebugInfoViewModel.
	/// </summary>
	[DataContextType(typeof(DebugInfoViewModel))]
	public class DebugInfoView : CommonView, IDataContextType
	{
		Type IDataContextType.DataContextType { get { return typeof(DebugInfoViewModel); } }
	}

	/// <summary>
	/// Counts the frames the debug button shows; a debug button without one gets null.
	/// </summary>
	public class FramePerSecond : MonoBehaviour
	{
	}

	/// <summary>
	/// The debug button's model: the game, the frame counter (or null) and the Torvatra login option; it holds the debug
	/// settings the scene reads.
	/// </summary>
	public class DebugInfoViewModel : DisposeOnDetachingBindableBase, IDebugSettings
	{
		GameModel _game;
		FramePerSecond _framePerSecond;
		TorvatraLoginOption _torvatraLoginOption;

		public DebugInfoViewModel(GameModel game, FramePerSecond framePerSecond, TorvatraLoginOption torvatraLoginOption)
		{
			_game = game;
			_framePerSecond = framePerSecond;
			_torvatraLoginOption = torvatraLoginOption;
		}

		public bool IsDramaDisabled { get; set; }
	}
}
