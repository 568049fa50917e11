/*
 * Shows a field boss texture enlarged, picked by the image id in a FieldBossDetailZoomDialogModel
 * data context, and closes from its close button. Once the dialog has started, each non-null data
 * context change reloads the texture. A model already present at start is loaded at once. A click
 * plays the cancel sound, then closes the dialog.
 */
using System;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
	[DataContextType(typeof(FieldBossDetailZoomDialogModel))]
	public class FieldBossDetailZoomDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private RawImage _zoomImage;

		[SerializeField]
		private CommonTangible _closeButton;

		Type IDataContextType.DataContextType { get { return typeof(FieldBossDetailZoomDialogModel); } }

		public FieldBossDetailZoomDialogModel ViewModel { get { return (FieldBossDetailZoomDialogModel)DataContext; } }

		private void OnStart()
		{
			DataContextChanged.Subscribe(
				dc =>
				{
					// A cleared data context leaves the current texture in place instead of
					// loading id 0.
					if (ViewModel == null) { return; }

					SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				});

			if (ViewModel != null) { SetImageId(ViewModel == null ? 0 : ViewModel.ImageId); }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// Runs after base setup so the data context subscription starts together with the
			// dialog.
			OnStart();

			_closeButton.Click.Subscribe(
				() =>
				{
					this.Play(SoundEffectNames.Cancel, EnsembleMode.Ignore);
					Close();
				});
		}

		private void SetImageId(int value)
		{
			// The load is asynchronous and uses this component's asset manager.
			_zoomImage.SetFieldBossTextureAsync(this.GetAssetManager(), value);
		}
	}

	public class FieldBossDetailZoomDialogModel
	{
		/// <summary>
		/// The setter is private, so the id is fixed once the model is constructed.
		/// </summary>
		public int ImageId { get; private set; }

		public FieldBossDetailZoomDialogModel(int imageId)
		{
			ImageId = imageId;
		}
	}
}
