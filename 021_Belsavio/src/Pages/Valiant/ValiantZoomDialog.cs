/*
 * Shows a hero in a zoomed view: the model's image id picks the actor prefab loaded into the hero
 * container, and the close button plays the cancel sound before closing.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using Belsavio.Dialog;
using Belsavio.ResourceModel;


namespace Belsavio.Pages.Valiant
{
	[DataContextType(typeof(ValiantZoomDialogModel))]
	public class ValiantZoomDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		GameObject _heroContainer;

		[SerializeField]
		CommonTangible _closeButton;

		Type IDataContextType.DataContextType { get { return typeof(ValiantZoomDialogModel); } }
		public ValiantZoomDialogModel ViewModel { get { return (ValiantZoomDialogModel)DataContext; } }

		GameObject _valiantPrefab;

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;

					SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				});

			if (ViewModel != null)
			{
				SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			_closeButton.Click.Subscribe(() =>
			{
				this.Play(SoundEffectNames.Cancel);
				Close();
			});

		}

		private void SetImageId(int value)
		{
			// Once a loaded prefab is stored, later image ids from data context changes are
			// ignored; the CancelOnDestroy token ties the load to the dialog's lifetime.
			if (_valiantPrefab == null)
			{
				_heroContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), value, CancelOnDestroy)
					.OnSuccess(obj => { _valiantPrefab = obj; }).FireAndForget();
			}
		}
	}
}
