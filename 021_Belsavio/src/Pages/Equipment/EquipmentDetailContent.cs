/*
 * Displays one equipment entry: it binds the model's thumbnail to a child content control and
 * shows or hides an equipped mark from the model's status. StartInternal first runs OnStart, which
 * subscribes to data-context changes and then applies the model already present, so both a late
 * and an early model reach the view. It then sets the localized equipped label and forwards
 * thumbnail clicks as clicks of this view.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Enhancer;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
	[JetBrains.Annotations.UsedImplicitly (JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
	[WelneLio.DataContextType (typeof (EquipmentDetailContentModel))]
	public class EquipmentDetailContent : CommonView,
		IComposite,
		IDataContextType,
		IAssetConsumer,
		IAudioConsumer
	{
		/// <summary>
		/// Child control whose data context receives the model's thumbnail model.
		/// </summary>
		[SerializeField] ContentControl _thumbnailContent = null;
		/// <summary>
		/// Mark that SetStatus turns on or off.
		/// </summary>
		[SerializeField] Image _equipedImage;
		[SerializeField] Text _equipedText;

		System.Type WelneLio.IDataContextType.DataContextType {
			get { return typeof (EquipmentDetailContentModel); }
		}

		public EquipmentDetailContentModel ViewModel {
			get	{ return (EquipmentDetailContentModel)this.DataContext; }
		}

		private void OnStart ()
		{
			// Returns early on a null model, so clearing the data context keeps the last thumbnail
			// and mark on screen.
			this.DataContextChanged.Subscribe (dc =>
				{
					if (ViewModel == null) return;
					this.SetThumbnail (this.ViewModel == null ? null : this.ViewModel.Thumbnail);
					this.SetStatus (this.ViewModel == null ? default (DataModels.Equipment.EquipmentStatus) : this.ViewModel.Status);
				});

			// Covers a model assigned before the subscription existed.
			if (ViewModel != null) {
				this.SetThumbnail (this.ViewModel == null ? null : this.ViewModel.Thumbnail);
				this.SetStatus (this.ViewModel == null ? default (DataModels.Equipment.EquipmentStatus) : this.ViewModel.Status);
			}
		}

		protected override void StartInternal ()
		{
			OnStart ();

			_equipedText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.Equipped;

			// Only a thumbnail click is forwarded, with this view as sender; the
			// subscription is disposed with the view.
			Disposables.Add (_thumbnailContent.Click.Subscribe (() => _Click.OnNext(this)));
		}

		/// <summary>
		/// Passing null clears the child's data context.
		/// </summary>
		private void SetThumbnail (Belsavio.Common.Thumbnail.EquipmentThumbnailContentModel value)
		{
			this._thumbnailContent.DataContext = value;
		}

		/// <summary>
		/// Shows the equipped mark only for Current; None and Other hide it.
		/// </summary>
		private void SetStatus (Belsavio.DataModels.Equipment.EquipmentStatus value)
		{
			// Has no default case, so any other value leaves the mark's active state unchanged.
			switch (value) {
				case DataModels.Equipment.EquipmentStatus.None:
				case DataModels.Equipment.EquipmentStatus.Other:
					_equipedImage.gameObject.SetActive (false);
					break;
				case DataModels.Equipment.EquipmentStatus.Current:
					_equipedImage.gameObject.SetActive (true);
					break;
			}
		}
	}
}
