/*
 * Shows a help document banner image and sizes its layout to fit. When a non-null context arrives,
 * the view loads the banner texture for the model's ImageId through the asset manager. After the
 * load succeeds, it sets the layout element's minimum size, scaling wide images down. The model
 * only copies ImageId from a DocumentItemBanner and gives a None result.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Help
{
	[DataContextType(typeof(HelpDocumentImageContentModel))]
	public class HelpDocumentImageContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		/// <summary>
		/// Widest size the layout reserves; narrower textures keep their own size.
		/// </summary>
		const float MaxImageWidth = 540f;

		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentImageContentModel); }
		}

		public HelpDocumentImageContentModel ViewModel
		{
			get { return ((HelpDocumentImageContentModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			this.DataContextChanged.Subscribe((object dc) =>
			{
				if(ViewModel == null) return;

				SetImageId((ViewModel == null) ? 0 : ViewModel.ImageId);
			});

			if(ViewModel != null)
			{
				SetImageId((ViewModel == null) ? 0 : ViewModel.ImageId);
			}
		}

		[SerializeField]
		RawImage _helpImage;

		[SerializeField]
		LayoutElement _imageLayoutElement;

		protected override void StartInternal()
		{
			this.OnStart();
		}

		void SetImageId(int value)
		{
			this._helpImage.SetBannerTextureAsync(this.GetAssetManager(), value, WWWBannerTextureType.DocumentItem).OnSuccess(() =>
			{
				var texture = this._helpImage.texture;
				// Keeps the aspect ratio. A 1080x720 texture is wider than 540, so its width
				// becomes 540 and its height (540/1080)*720 = 360. A 400x300 texture stays
				// 400x300.
				var resize = texture.width > MaxImageWidth;
				var width = resize ? MaxImageWidth : texture.width;
				var height = resize ? (width / texture.width) * texture.height : texture.height;
				this._imageLayoutElement.minWidth = width;
				this._imageLayoutElement.minHeight = height;
			}, this.gameObject).FireAndForget();
		}
	}

	public class HelpDocumentImageContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentImageContentModel(DocumentItemBanner content)
		{
			this.ImageId = content.ImageId;
		}

		public int ImageId { get; private set; }

		public HelpDialogResult CreateHelpDialogResult()
		{
			return HelpDialogResult.None();
		}
	}
}
