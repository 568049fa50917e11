/*
 * Shows a modal help dialog on the current page for a help entry, chosen by numeric id or by
 * string key. Both public entry points first resolve the entry from the help model and throw at
 * once if it is missing. They then share one coroutine that builds a dialog model and waits until
 * the dialog closes.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.Common.Help;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using UnityEngine;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Models;
using Belsavio.Pages;
using TaskStateMachine;
using TaskInteraction;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
	public class HelpDialogManager
	{
		private MainScene _main;
		private HelpModel _help;
		private readonly PageGroupNavigator _groupNavigator;

		public HelpDialogManager(MainScene mainScene, HelpModel help, PageGroupNavigator groupNavigator)
		{
			_main = mainScene;
			_help = help;
			_groupNavigator = groupNavigator;
		}

		private HelpMaster GetHelpMaster(int id)
		{
			var master = _help.GetHelp(id);
			if (master == null)
			{
				throw new Exception("HelpId: " + id + " の HelpMaster が取得できませんでした");
			}
			return master;
		}

		private HelpMaster GetHelpMaster(string key)
		{
			var master = _help.GetHelp(key);
			if (master == null)
			{
				throw new Exception("HelpKey: " + key + " の HelpMaster が取得できませんでした");
			}
			return master;
		}

		public Task ShowAsync(string key)
		{
			// GetHelpMaster runs before any Task exists, so an unknown key throws straight out of
			// ShowAsync instead of faulting the returned task.
			return ShowInternalAsync(GetHelpMaster(key));
		}

		public Task ShowAsync(int id)
		{
			return ShowInternalAsync(GetHelpMaster(id));
		}

		private Task ShowInternalAsync(HelpMaster master)
		{
			// No result setter is passed, so the task carries no value and only marks when the
			// iterator has finished.
			return TaskHelper.StartCoroutine(ShowInternalIterator(master), null);
		}

		private IEnumerator ShowInternalIterator(HelpMaster master)
		{
			var model = new HelpDialogModel(master);
			var task = GetDialogGroup().ShowModalDialogAsync(model);
			// Yielding the dialog task keeps the coroutine, and so the returned Task, running
			// until the player closes the dialog.
			yield return task;
		}

		private DialogGroup GetDialogGroup()
		{
			// Looked up on every show, so the dialog attaches to whichever page is current at that
			// moment.
			return _main.GetCurrentPageDialogGroup();
		}
	}
}
