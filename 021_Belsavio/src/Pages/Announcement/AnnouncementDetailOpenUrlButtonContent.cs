/*
 * A Unity view that shows a document item's label on a button and opens the item's URL with
 * Application.OpenURL when the button is clicked. It binds at start if a data context is already
 * set, and again whenever the data context changes.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemOpenUrlButtonContentModel))]
	public class AnnouncementDetailOpenUrlButtonContent
		: CommonView, IDataContextType
	{
		[SerializeField]
		private CommonButton _openUrlButton;

		Type IDataContextType.DataContextType => typeof(DocumentItemOpenUrlButtonContentModel);
		public DocumentItemOpenUrlButtonContentModel ViewModel => (DocumentItemOpenUrlButtonContentModel)DataContext;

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

		private void SetBindingThis(DocumentItemOpenUrlButtonContentModel value)
		{
			DataContextDisposables.Add(
				_openUrlButton.Click.Subscribe(_ =>
				{
					// The model is the one captured when this subscription was made, so the URL
					// comes from that binding's model and not from any later data context.
					Application.OpenURL(value.Url);
				}));
		}

		private void SetLabel(string value)
		{
			_openUrlButton.Label = value;
		}
	}
}
