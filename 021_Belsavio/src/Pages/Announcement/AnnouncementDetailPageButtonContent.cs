/*
 * A Unity view that shows a page button item's label and, on click, raises _Click with itself
 * instead of navigating. AnnouncementDetailView.AwaitPageGroupKey picks
 * DocumentItemPageButtonContentModel items out of the list's ItemClicked events and reads their
 * PageGroupName.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.Common;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemPageButtonContentModel))]
	public class AnnouncementDetailPageButtonContent
		: CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private CommonButton _pageTransitionButton;

		Type IDataContextType.DataContextType => typeof(DocumentItemPageButtonContentModel);
		public DocumentItemPageButtonContentModel ViewModel => (DocumentItemPageButtonContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel is null) { return; }
					SetBindingThis(ViewModel);
					SetLabel(ViewModel?.Label); 
				});

			if (ViewModel is not null)
			{
				SetBindingThis(ViewModel);
				SetLabel(ViewModel?.Label);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetBindingThis(DocumentItemPageButtonContentModel value)
		{
			DataContextDisposables.Add(
				_pageTransitionButton.Click.Subscribe(_ =>
				{
					// The view passes itself on, and the list's item click events carry the bound
					// model, which the detail view then inspects.
					_Click.OnNext(this);
				}));
		}

		private void SetLabel(string value)
		{
			_pageTransitionButton.Label = value;
		}
	}
}
