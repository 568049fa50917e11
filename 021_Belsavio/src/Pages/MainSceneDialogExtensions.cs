/*
 * Returns the dialog group of the main scene's current page, creating one when the page's data bag
 * holds none.
 */
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Models;
using Belsavio.Dialog;
using UnityEngine;
using WelneLio.Unity;

namespace Belsavio.Pages
{
	public static class MainSceneDialogExtensions
	{
		public static DialogGroup GetCurrentPageDialogGroup(this MainScene mainScene)
		{
			var currentPage = mainScene.GroupNavigator.CurrentPage as PageViewBase<MainScene>;
			if (currentPage == null)
			{
				// Null when there is no current page or when it is not a PageViewBase<MainScene>.
				return null;
			}
			var group = currentPage.GetDataBagValue<DialogGroup>();
			if (group == null)
			{
				group = currentPage.CreateDialogGroup<PageViewBase<MainScene>>();
			}
			return group;
		}
	}
}
