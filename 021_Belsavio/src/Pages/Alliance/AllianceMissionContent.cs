/*
 * Shows one alliance mission as a clickable card with title, description, a completion mark,
 * rarity artwork and a progress slider, all read from AllianceMissionContentModel. StartAsync runs
 * a coroutine that loads the mission UI sprites into _sprites. StartInternal sets the localized
 * progress label, fills the view from the current data context and subscribes so that later
 * context changes refill it. Clicking the card opens a mission dialog built from the bound mission
 * and its sync time. SetRarity finds its sprites by name in the preloaded array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceMissionContentModel))]
	public class AllianceMissionContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		private void OnStart()
		{
			// Refills every part of the view on a context change. A null context returns early and
			// leaves the previous contents on screen.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }
				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetDescription(ViewModel?.Description);
				SetIsCompleted(ViewModel?.IsCompleted ?? false);
				SetRarity(ViewModel?.Rarity ?? 0);
				SetProgress(ViewModel?.Progress);
			});
			// Applies a context that is already set at start, using the same steps as the handler
			// above.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetTitle(ViewModel?.Title);
				SetDescription(ViewModel?.Description);
				SetIsCompleted(ViewModel?.IsCompleted ?? false);
				SetRarity(ViewModel?.Rarity ?? 0);
				SetProgress(ViewModel?.Progress);
			}
		}

		/// <summary>
		/// A null DataContext gives null here, while a context of another type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public new AllianceMissionContentModel ViewModel => (AllianceMissionContentModel)((AsyncFrameworkElement)this).DataContext;

		#region Resource
		/// <summary>
		/// The order of _completedSprites matters: element 0 is the completed mark and element 1
		/// the uncompleted one.
		/// </summary>
		private Sprite CompletedSprite => _completedSprites[0];
		private Sprite UncompletedSprite => _completedSprites[1];

		/// <summary>
		/// _rarityImages needs at least three entries, in the order background, header, symbol.
		/// </summary>
		private Image BackgroundImage => _rarityImages[0];
		private Image HeaderImage => _rarityImages[1];
		private Image SymbolImage => _rarityImages[2];
		#endregion

		#region Constructor
		public AllianceMissionContent() : base() { }

		System.Type IDataContextType.DataContextType => typeof(AllianceMissionContentModel);
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();

			_progressLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Progress;
		}

		protected override Task StartAsync(CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(PreloadIterator(ct));
		}
		/// <summary>
		/// When no asset manager is found, the coroutine ends without touching _sprites, which
		/// keeps its null default.
		/// </summary>
		private IEnumerator PreloadIterator(CancellationToken ct)
		{
			var assetManager = this.GetAssetManager();
			if (assetManager == null) { yield break; }
			var loadTask = this.GetAssetManager().GetAllianceMissionUIAsync();
			yield return loadTask;
			_sprites = loadTask.Result.ToArray();
		}
		#endregion

		#region Serialize Fields
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Image _completedImage;
		[SerializeField]
		private Sprite[] _completedSprites;
		[SerializeField]
		private Text _descriptionText;
		[SerializeField]
		private Text _progressLabelText;
		[SerializeField]
		private Slider _progressSlider;
		[SerializeField]
		private Text _progressSliderText;
		[SerializeField]
		private List<Image> _rarityImages;

		Sprite[] _sprites = null;
		#endregion

		#region Private Methods
		/// <summary>
		/// Each call adds a click subscription to DataContextDisposables. The subscription captures
		/// value, so the dialog shows the mission and sync time of the model passed here.
		/// </summary>
		private void SetBindingThis(AllianceMissionContentModel value)
		{
			DataContextDisposables.Add(this.Click.Subscribe(_ => this.GetDialogGroup().ShowDialogAsync(new AllianceMissionDialogModel(value.AllianceMission, value.SyncTime)).FireAndForget()));
		}

		private void SetTitle(string value)
		{
			_titleText.text = value;
		}

		private void SetRarity(int value)
		{
			// The value padded by ToZeroPadding(2) is appended to the prefixes Background_,
			// Header_ and Symbol_ to name the sprites looked up in _sprites.
			var paddedRarity = value.ToZeroPadding(2);
			BackgroundImage.SetSprite((_sprites), $"Background_{paddedRarity}");
			HeaderImage.SetSprite((_sprites), $"Header_{paddedRarity}");
			SymbolImage.SetSprite((_sprites), $"Symbol_{paddedRarity}", true);
		}

		private void SetIsCompleted(bool value)
		{
			_completedImage.sprite = value ? CompletedSprite : UncompletedSprite;
		}

		private void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

		private void SetProgress(Fraction<long> value)
		{
			// Both parts are cast to float before dividing, because dividing the two longs would
			// truncate. For example, 250 over 1000 gives a slider value of 0.25, and the text
			// shows both numbers through ToSeparateString.
			_progressSlider.value = (float)value.Top / (float)value.Bottom;
			_progressSliderText.text = $"{value.Top.ToSeparateString()}/{value.Bottom.ToSeparateString()}";
		}
		#endregion
	}
}
