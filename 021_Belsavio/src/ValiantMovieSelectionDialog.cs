/*
 * Dialog that lists selectable movies and plays the one the user taps. At start it binds the
 * model's entries to the list view and wires up the close button. An item click starts a coroutine
 * that opens a player dialog, hides the area banner, and plays the movie at a scaled volume. The
 * banner is shown again once playback finishes.
 */
using System;
using System.Collections;
using System.Threading;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Dialog;
using Belsavio.Pages.Startup;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
	[DataContextType(typeof(ValiantMovieSelectionDialogModel))]
	public class ValiantMovieSelectionDialog : DialogBase, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		#region Serialize Fields
		[SerializeField]
		Text _titleText;
		[SerializeField]
		ListView _contentListView;
		[SerializeField]
		CommonButton _closeButton;
		#endregion

		public ValiantMovieSelectionDialogModel ViewModel { get { return ((ValiantMovieSelectionDialogModel)DataContext); } }

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				SetContentModels(ViewModel == null ? default(ValiantMovieSelectionContentModel[]) : ViewModel.ContentModels);

			});


			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "ContentModels":
						SetContentModels(ViewModel == null ? default(ValiantMovieSelectionContentModel[]) : ViewModel.ContentModels);
						break;
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetContentModels(ViewModel == null ? default(ValiantMovieSelectionContentModel[]) : ViewModel.ContentModels);
			}

		}
		/// <summary>
		/// The localized title and the close button are set after OnStart, and only once for the
		/// dialog's lifetime.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
			_titleText.text = ScriptLocalization.TermDefinition_ValiantMovieSelectionDialog.TitleText;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Click.Subscribe(_ =>
			{
				Close();
			});
		}

		private void SetBindingThis(ValiantMovieSelectionDialogModel value)
		{

			// The subscription goes into DataContextDisposables, so it is tied to the data context
			// that was current when it was made.
			DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(x =>
			{
				// The cast holds because the list's data context is the
				// ValiantMovieSelectionContentModel array set in SetContentModels.
				var item = (ValiantMovieSelectionContentModel)x.EventArgs.Item;
				TaskHelper.StartCoroutine(PlayMovieIterator(item.MovieName, value.MovieVolume, item.IsHorizontal), null).FireAndForget();
			}));
		}

		private void SetContentModels(ValiantMovieSelectionContentModel[] value)
		{
			_contentListView.DataContext = value;
		}

		private IEnumerator PlayMovieIterator(string movieName, float movieVolume, bool isHorizontal)
		{
			var viewModel = new MoviePlayerDialogModel(CommonConstants.VortexMovieName);
			var dialog = this.ShowDialog(viewModel);
			AreaNavigationServiceProvider.HideBanner();
			this.GetAudio().SetMoviePlayerBgmVolume();
			// The model volume is multiplied by the cutscene rate, so 0.8 with a rate of 0.5 plays
			// at 0.4. CancellationToken.None means the coroutine itself never cancels playback.
			yield return dialog.PlayMovieIterator(movieName, movieVolume * Config.SceCutsceneVolumeRate, this.GetAudio(), this.GetDialogGroup(), CancellationToken.None, isHorizontal);
			// Runs only after playback's iterator completes, so the banner stays hidden for the
			// whole movie.
			AreaNavigationServiceProvider.ShowBanner();
		}

	}
}
