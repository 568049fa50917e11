/*
 * Drives the event detail page. It binds the model's content sections into a selector. Clicking a
 * summary section opens a modal ranking dialog built from the page model's top ranks, own rank and
 * league name. Bindings are applied at start if a model is present and again on each data context
 * change. Of the source property changes, only Contents is re-applied. AwaitReturn lets the caller
 * wait for the back button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Dialog;
using Belsavio.Pages;
using Belsavio.ResourceModel;
using Belsavio.Views.Ranking;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Event
{
	[DataContextType(typeof(EventDetailPageModel))]
	public partial class EventDetailView : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		System.Type IDataContextType.DataContextType => typeof(EventDetailPageModel);
		public EventDetailPageModel ViewModel => (EventDetailPageModel)this.DataContext;
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				this.SetBindingThis(ViewModel);
				this.SetContents(ViewModel == null ? null : ViewModel.Contents);
			});

	        this.SourcePropertyChangedEvent.Subscribe(value =>
	        {
	        	switch (value.EventArgs.PropertyName)
	        	{
	        		case "Detail":
	        			break;
	        		case "ImageId":
	        			break;
	        		case "Period":
	        			break;
	        		case "Contents":
	        			this.SetContents(ViewModel == null ? null : ViewModel.Contents);
	        			break;
	        		case "MyRank":
	        			break;
	        		case "TopRanks":
	        			break;
	        		case "IsAnnouncementMode":
	        			break;
	        	}
	        });
			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);
				this.SetContents(ViewModel == null ? null : ViewModel.Contents);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			this.OnStart();

			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}
		void SetContents(EventDetailContentModelBase[] value)
		{
			_contentListView.DataContext = value;
		}
		void SetBindingThis(EventDetailPageModel value)
		{
			// The handler captures the model passed in, so it uses that model's ranks. The
			// coroutine is started and not awaited.
			DataContextDisposables.Add(ItemEventExtensions.Subscribe<EventDetailSummaryContentModel>(_contentListView.ItemClicked, vm => TaskHelper.StartCoroutine(this.ShowRankingDialogIterator(value), null).FireAndForget()));
		}
		IEnumerator ShowRankingDialogIterator(EventDetailPageModel data)
		{
			var model = new RankingDialogModel(data.TopRanks, data.MyRank, data.Detail.Outline.LeagueName);

			var yieldableCommand = this.GetDialogGroup().ShowModalDialogAsync(model);
			yield return yieldableCommand;
			// Yielding waits for the dialog to finish, and any exception it recorded is then
			// rethrown inside the coroutine.
			yieldableCommand.ThrowIfException();
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			// The returned task completes on the first click, with ct passed on for cancellation;
			// the cancel sound is set on each call.
			return _returnButton.Click.ToFirstTask(ct);
		}
	}
}
