/*
 * A Unity view that shows a ranking event item's label on a button and, on click, raises _Click
 * with itself. AnnouncementDetailView.AwaitShowRankingEventDetailButton waits for the first such
 * item click and returns its DocumentItemShowRankingEventDetailButtonContentModel. Binding runs at
 * start and again on each data context change.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemShowRankingEventDetailButtonContentModel))]
	public class AnnouncementDetailShowRankingEventDetailButtonContent
		: CommonView, IDataContextType
	{
		[SerializeField]
		private CommonButton _button;

		Type IDataContextType.DataContextType => typeof(DocumentItemShowRankingEventDetailButtonContentModel);
		public DocumentItemShowRankingEventDetailButtonContentModel ViewModel => (DocumentItemShowRankingEventDetailButtonContentModel)DataContext;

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
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(DocumentItemShowRankingEventDetailButtonContentModel value)
		{
			DataContextDisposables.Add(
				_button.Click.Subscribe(_ =>
				{
					_Click.OnNext(this);
				}));
		}

		private void SetLabel(string value)
		{
			_button.Label = value;
		}
	}
}
