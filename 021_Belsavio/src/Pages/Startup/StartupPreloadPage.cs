/*
 * Runs the startup preload as a coroutine wrapped in a task. It starts the main theme without
 * waiting for it, binds a new preload view model to the view, waits for preloading with
 * MainScene.ConfirmRetryAsync as the retry prompt, and then waits for the view's fade-out, which
 * uses the page's navigation token.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Loader;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Startup
{
	/// <summary>
	/// 　Story modelクラスに対応する、Preload用汎用PageView
	/// </summary>
	[DataContextType(typeof(StartupPreloadPageModel))]
	public class StartupPreloadPage : PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private StartupPreloadView _startupPreloadView;

		internal Task AwaitPreload(AssetBundlePreloader preloader, bool isNewcomer, SmallMasterLoadingTips tips, Belsavio.Models.ResourceModel resourceModel)
		{
			return TaskHelper.StartCoroutine(this.PreloadIterator(preloader, isNewcomer, tips, resourceModel));
		}

		private IEnumerator PreloadIterator(AssetBundlePreloader preloader, bool isNewcomer, SmallMasterLoadingTips tips, Belsavio.Models.ResourceModel resourceModel)
		{
			//  スタート直後、バナーサウンドを再生
			this.Play(MusicNames.MainTheme).FireAndForget();

			var vm = new StartupPreloadViewModel(preloader, isNewcomer, tips);
			// The view gets the new model as its data context before preloading begins, so it is
			// bound to the same object that does the work.
			_startupPreloadView.DataContext = vm;
			// The fade-out begins only after the preload task finishes, including any retries the
			// prompt triggers.
			yield return vm.PreloadAsync(MainScene.ConfirmRetryAsync);

			// フェードアウト
			yield return _startupPreloadView.FadeOutAsync(NavigationToken);
		}
	}
}
