/*
 * One tappable entry in the movie list, showing a title and a banner image. At start it subscribes
 * to data-context changes and to source property changes, then applies the current model
 * immediately, in case the model was assigned before start.
 */
using System;
using GeneratedCommon;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
	/// <summary>
	/// List entry for one movie: shows its title and banner, and emits a click when tapped.
	/// </summary>
	[DataContextType(typeof(ValiantMovieSelectionContentModel))]
	public class ValiantMovieSelectionContent : CommonTangible, IComposite, IAssetConsumer
	{
		#region Serialize Fields

		[SerializeField]
		RawImage _bannerRawImage;
		[SerializeField]
		Text _headerText;
		#endregion

		public ValiantMovieSelectionContentModel ViewModel { get { return ((ValiantMovieSelectionContentModel)DataContext); } }

		#region AsyncFrameworkElement
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A cleared data context leaves the previously shown title and banner in place.
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				SetTitle(ViewModel == null ? default(string) : ViewModel.Title);
				SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);

			});


			// Only Title and ImageId are tracked; changes to other model properties do not touch
			// the view.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Title":
						SetTitle(ViewModel == null ? default(string) : ViewModel.Title);
						break;
					case "ImageId":
						SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);
						break;
				}
			});

			// Covers a model assigned before start, when no DataContextChanged event is raised for
			// it afterwards.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetTitle(ViewModel == null ? default(string) : ViewModel.Title);
				SetImageId(ViewModel == null ? default(int) : ViewModel.ImageId);
			}

		}
		#endregion

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(ValiantMovieSelectionContentModel value)
		{
			// A tap's click is raised by the tangible view itself; the model's release raises none.
		}


		#region BindingProperyMethods
		private void SetTitle(string value)
		{
			_headerText.text = value;
		}



		/// <summary>
		/// The texture is loaded asynchronously through the asset manager, so the banner can appear
		/// after the title.
		/// </summary>
		private void SetImageId(int value)
		{
			_bannerRawImage.SetMovieBannerTextureAsync(this.GetAssetManager(), value);
		}
		#endregion
	}
}
