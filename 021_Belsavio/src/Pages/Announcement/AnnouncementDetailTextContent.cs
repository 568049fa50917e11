/*
 * A Unity view that writes a text document item's text into a UI Text, after converting it with
 * ToRichText using black. It sets the text at start if a data context exists and again on each
 * data context change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemTextContentModel))]
	public class AnnouncementDetailTextContent
		: CommonView, IDataContextType
	{
		[SerializeField]
		protected Text _detailText;

		Type IDataContextType.DataContextType => typeof(DocumentItemTextContentModel);
		public DocumentItemTextContentModel ViewModel => (DocumentItemTextContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel is null) { return; }
					SetText(ViewModel?.Text);
				});

			if (ViewModel is not null)
			{
				SetText(ViewModel?.Text);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetText(string value)
		{
			_detailText.text = value.ToRichText(ColorConstants.Black);
		}
	}
}
