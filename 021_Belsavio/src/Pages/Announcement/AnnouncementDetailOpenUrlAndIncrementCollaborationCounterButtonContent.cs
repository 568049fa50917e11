/*
 * A Unity view for one document item that shows a labelled button. On click it starts the model's
 * collaboration counter increment and then opens the model's URL. Binding runs at start if a data
 * context is already set, and again on each later data context change. Each binding adds its click
 * subscription to DataContextDisposables.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Common;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel))]
	public class AnnouncementDetailOpenUrlAndIncrementCollaborationCounterButtonContent
		: CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField]
		private CommonButton _linkButton;

		Type IDataContextType.DataContextType => typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel);
		public DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel ViewModel => (DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel is null) { return; }
					SetBindingThis(ViewModel);
				});

			if (ViewModel is not null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(DocumentItemOpenUrlAndIncrementCollaborationCounterButtonContentModel value)
		{
			DataContextDisposables.Add(
				_linkButton.Click.Subscribe(_ =>
				{
					// The increment task goes to FireAndForget and is not awaited here, so
					// Application.OpenURL runs right away rather than after the increment.
					value.IncrementCollaborationCounter().FireAndForget();
					Application.OpenURL(value.Url);
				}));

			_linkButton.Label = value.Label;
		}
	}
}
