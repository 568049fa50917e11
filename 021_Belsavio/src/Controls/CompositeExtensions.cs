using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using TaskNavigation.GroupNavigation;

namespace Belsavio.Controls
{
	public static class CompositeExtensions
	{
		/// <summary>
		/// With no token getter in the data bag, an already cancelled token is returned, so work
		/// started from a detached composite stops at once.
		/// </summary>
		public static CancellationToken GetNavigationToken(this IComposite x)
		{
			IPageNavigationTokenGetter getter = x.GetDataBagValue<IPageNavigationTokenGetter>();
			return getter?.GetPageNavigationToken() ?? new CancellationToken(true);
		}

		/// <summary>
		/// Falls back to the main scene's navigator and stores it in the data bag, so later calls
		/// skip the scene lookup.
		/// </summary>
		public static PageGroupNavigator GetNavigator(this IComposite x)
		{
			PageGroupNavigator group = x.GetDataBagValue<PageGroupNavigator>();
			if (group == null)
			{
				var mainScene = MainScene.Current;
				group = mainScene.GroupNavigator;
				x.SetDataBagValue(group);
			}
			return group;
		}

		/// <summary>
		/// The GameObject of the composite, on which its components (and its data bag) live.
		/// </summary>
		public static GameObject GetComposite(this IComposite x)
		{
			return ((Component)x).gameObject;
		}

		/// <summary>
		/// The T on the GameObject, added first when it has none.
		/// </summary>
		public static T GetOrCreateComponent<T>(this GameObject x) where T : Component
		{
			var component = x.GetComponent<T>();
			if (component == null)
			{
				component = x.AddComponent<T>();
			}
			return component;
		}
	}
}
