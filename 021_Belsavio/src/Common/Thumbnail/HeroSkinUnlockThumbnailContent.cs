/*
 * Draws a hero skin unlock thumbnail from the template's image id, at start and on each non-null
 * data context change; source property changes are matched but never redraw it.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Common.Thumbnail
{
	[DataContextType(typeof(HeroSkinUnlockThumbnailContentModel))]
	public class HeroSkinUnlockThumbnailContent : ThumbnailBase, IDataContextType
	{
		Type IDataContextType.DataContextType { get { return typeof(HeroSkinUnlockThumbnailContentModel); } }

		public HeroSkinUnlockThumbnailContentModel ViewModel { get { return (HeroSkinUnlockThumbnailContentModel)DataContext; } }

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}
					SetBindingThis(ViewModel);
				});

			SourcePropertyChangedEvent.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case @"DisplayMode":
							break;
						case @"Quantity":
							break;
						case @"ColorTransition":
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(HeroSkinUnlockThumbnailContentModel value)
		{
			if (value != null)
			{
				// Reads the image id straight from the skin template, unlike
				// HeroUnlockThumbnailContent, which goes through the default template; the model's
				// tint is not applied.
				SetHeroUnlockThumbnail(value.Master.ImageId);
			}
		}
	}
}
