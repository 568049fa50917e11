/*
 * Fades out the BGM over two seconds, then plays the named movie as a modal dialog, and wraps the
 * coroutine in a task that completes when the dialog closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using Belsavio.DataModels;
using Belsavio.Models;
using static Belsavio.Models.OpeningProgress;

namespace Belsavio.Pages.Startup
{
	/// <summary>
	/// 　Story modelクラスに対応する、Opening用汎用PageView
	/// </summary>
	[DataContextType(typeof(StartupOpeningPageModel))]
	public class StartupOpeningPage : PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		internal Task AwaitExit(StartupResourcesManager startupAssets, string movieName, float movieVolume, CancellationToken ct)
		{
			// The fade is started but not awaited, so the movie can begin while the music is still
			// fading.
			this.FadeOut(AudioCategories.Bgm, 2f);
			return TaskHelper.StartCoroutine(this.HeroSelectionIterator(startupAssets, movieName, movieVolume, ct));
		}

		protected IEnumerator HeroSelectionIterator(StartupResourcesManager startupAssets, string movieName, float movieVolume, CancellationToken ct)
		{
			// A skip only ends the dialog, and the iterator then finishes normally.
			var dialog = this.GetDataBagValue<DialogModelFactory>().CreateMoviePlayer(movieName, movieVolume, false, false, false);
			// The dialog receives CancellationToken.None, so cancelling ct does not close the
			// movie once it is showing.
			yield return this.GetDialogGroup().ShowModalDialogAsync(dialog, CancellationToken.None);
		}
	}
}
