/*
 * Shows two field-position dialogs on the current page and reports what the player did in them.
 * The first shows a named position and, when it closes with true, yields the GlobalPosition held
 * by its model. The second lets the player send a named position as a message to the alliance
 * chat. Both are coroutines wrapped as Tasks by TaskHelper.StartCoroutine, and both take the
 * dialog group from the main scene at the moment they show.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Linq;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using WelneLio;
using WelneLio.Unity;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Dialog;
using Belsavio.Common;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using I2.Loc;
using TaskStateMachine;

namespace Belsavio.Controls
{
	public class FieldPositionNavigatableDialogManager
	{
		private readonly MainScene _main;
		private readonly GameModel _game;

		public FieldPositionNavigatableDialogManager(MainScene mainScene, GameModel game)
		{
			_main = mainScene;
			_game = game;
		}

		private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
		{
			return _main.GetCurrentPageDialogGroup();
		}

		public Task<GlobalPosition> ShowFieldPositionNavigatableDialogAsync(string name, PositionIndex position, bool mainModal, int? worldId, CancellationToken ct)
		{
			return TaskHelper.StartCoroutine<GlobalPosition>(
				c => ShowFieldPositionNavigatableDialogIterator(name, position, mainModal, worldId, c, ct),
				null);
		}

		/// <summary>
		/// Cancelling ct closes a dialog that is already open.
		/// </summary>
		private IEnumerator ShowFieldPositionNavigatableDialogIterator(string name, PositionIndex position, bool mainModal, int? worldId, Action<GlobalPosition> setResult, CancellationToken ct)
		{
			// A null worldId falls back to the player's present world, so a bare PositionIndex is
			// read as a position in the world the player is currently in.
			var model = new FieldPositionNavigatableDialogModel(name, new GlobalPosition(worldId ?? _game.Alliance.Player.Item.PresentWorldId, position));

			var result = GetDialogGroup().ShowModalResultDialogAsync<bool>(model, ct);
			yield return result;
			// The reported position is read from the model after the dialog closes; when the
			// dialog closes with false, setResult is not called.
			if (result.Result)
			{
				setResult(model.GlobalPosition);
			}
		}

		public Task ShowFieldPositionSendDialogAsync(string name, GlobalPosition globalPosition, CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(
				PositionSendIterator(name, globalPosition, ct),
				null);
		}

		/// <summary>
		/// The dialog closes with the message to send, which is posted to chat. A cancel closes with
		/// none and finishes quietly.
		/// </summary>
		private IEnumerator PositionSendIterator(string name, GlobalPosition globalPosition, CancellationToken ct)
		{
			var model = new FieldPositionSendDialogModel(name, globalPosition);
			var result = GetDialogGroup().ShowModalDialogWithCloseResult(model, ct);
			yield return result;
			if (result.Result != null)
			{
				// 送信
				yield return SendChatMessageAsync(result.Result, _main.GetDataBagValue<ReportId>(), globalPosition);
			}
		}

		private Task SendChatMessageAsync(string message, Belsavio.DataModels.ReportId reportId, GlobalPosition position)
		{
			// Only the first chat group of Alliance type is used; if there is none, the send is
			// skipped and an already completed task is returned, so the caller sees no error.
			var group = _game.Chat.Groups.FirstOrDefault(item => item.Group.Type == ChatType.Alliance);
			return (group == null)
				? Task.CompletedTask
				: _game.Chat.SendChatMessageAsync(group.Group.Id, message, reportId, new[] { position });
		}
	}
}
