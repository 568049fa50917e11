/*
 * Draws a hero unlock thumbnail from the default template of a hero master, at start and on each
 * non-null data context change; source property changes are matched but never redraw it.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Common.Thumbnail
{
	[DataContextType(typeof(HeroUnlockThumbnailContentModel))]
	public class HeroUnlockThumbnailContent : ThumbnailBase, IDataContextType
	{
		Type IDataContextType.DataContextType { get { return typeof(HeroUnlockThumbnailContentModel); } }

		public HeroUnlockThumbnailContentModel ViewModel { get { return (HeroUnlockThumbnailContentModel)DataContext; } }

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

		void SetBindingThis(HeroUnlockThumbnailContentModel value)
		{
			if (value != null)
			{
				// Takes the image id from the master's default template through Value, so the
				// default template must be present; the model's tint is not applied.
				SetHeroUnlockThumbnail(value.Master.DefaultTemplate.ImageId.Value);
			}
		}
	}
}
