/*
 * Shows one selectable expedition area group row. It asks the asset manager to load the banner
 * texture for the image id and writes the group name and completed count. The row is filled at
 * start when a model is present and again on each data context change. A null model leaves the row
 * as it is.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Expedition
{
	[DataContextType(typeof(ExpeditionAreaGroupSelectionDialogContentModel))]
	public partial class ExpeditionAreaGroupSelectionDialogContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer
	{
		System.Type IDataContextType.DataContextType => typeof(ExpeditionAreaGroupSelectionDialogContentModel);
		public ExpeditionAreaGroupSelectionDialogContentModel ViewModel => (ExpeditionAreaGroupSelectionDialogContentModel)this.DataContext;
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				this.SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				this.SetAreaGroupName(ViewModel == null ? null : ViewModel.AreaGroupName);
				this.SetCompletedExpeditionAbilityCount(ViewModel == null ? 0 : ViewModel.CompletedExpeditionAbilityCount);
			});


			if (ViewModel != null)
			{
				this.SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				this.SetAreaGroupName(ViewModel == null ? null : ViewModel.AreaGroupName);
				this.SetCompletedExpeditionAbilityCount(ViewModel == null ? 0 : ViewModel.CompletedExpeditionAbilityCount);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			this.OnStart();
		}
		void SetImageId(int value)
		{
			_bannerImage.SetExpeditionBannerTextureAsync(this.GetAssetManager(), value);
		}
		void SetAreaGroupName(string value)
		{
			_nameText.text = value;
		}
		void SetCompletedExpeditionAbilityCount(int value)
		{
			// The count is shown as a plain integer with no localized format; for example, 12
			// becomes "12".
			_countText.text = value.ToString();
		}
	}
}
