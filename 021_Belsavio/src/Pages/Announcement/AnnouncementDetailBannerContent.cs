/*
 * Displays a document item's banner image and sizes its layout to fit. At start, and on each
 * data-context change to a non-null model, SetImageId loads the banner texture asynchronously.
 * Only after the load succeeds does it copy the texture size, clamped to a maximum width, into the
 * layout element.
 */
using System;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.ResourceModel;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemBannerContentModel))]
	public class AnnouncementDetailBannerContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField] RawImage _bannerImage;
		[SerializeField] LayoutElement _bannerLayoutElement;

        System.Type IDataContextType.DataContextType => typeof(DocumentItemBannerContentModel);

        public DocumentItemBannerContentModel ViewModel => (DocumentItemBannerContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            OnStart();
        }

		/// <summary>
		/// The size update sits in the success callback, so the layout changes only once a texture
		/// is present; the task is not awaited.
		/// </summary>
		private void SetImageId(int value)
		{
			_bannerImage.SetBannerTextureAsync(this.GetAssetManager(), value, WWWBannerTextureType.DocumentItem)
				.OnSuccess(() =>
				{
					float width = _bannerImage.texture.width;
					float height = _bannerImage.texture.height;
					// Wider textures are scaled down to a width of 580 and keep their aspect
					// ratio: 1160x400 becomes 580x200, while 400x300 is left as is.
					if (width > 580f)
					{
						height *= 580f / width;
						width = 580f;
					}
					_bannerLayoutElement.minWidth = width;
					_bannerLayoutElement.minHeight = height;
				})
				.FireAndForget();
		}
	}
}
