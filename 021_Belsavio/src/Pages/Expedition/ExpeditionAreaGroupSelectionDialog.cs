/*
 * Lets the player pick an expedition area group in a dialog whose result is an
 * ExpeditionAreaGroupMaster. The list is bound from the model's ContentModels at start, on each
 * data context change and whenever the model raises ContentModels. Clicking a row closes the
 * dialog with that row's master. The close button closes it with null, so callers must treat null
 * as no choice.
 */
using System;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UIScrollView = UnityEngine.UI.ScrollRect;

namespace Belsavio.Pages.Expedition
{
	[DataContextType(typeof(ExpeditionAreaGroupSelectionDialogModel))]
	public partial class ExpeditionAreaGroupSelectionDialog : ResultDialogBase<ExpeditionAreaGroupMaster>, IDataContextType
	{
		System.Type IDataContextType.DataContextType => typeof(ExpeditionAreaGroupSelectionDialogModel);
		public ExpeditionAreaGroupSelectionDialogModel ViewModel => (ExpeditionAreaGroupSelectionDialogModel)this.DataContext;

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			});

	        this.SourcePropertyChangedEvent.Subscribe(value =>
	        {
	        	switch (value.EventArgs.PropertyName)
	        	{
	        		case "ContentModels":
	        			this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
	        			break;
	        	}
	        });
			if (ViewModel != null)
			{
				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			this.OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_ExpeditionAreaSelectionDialog.Title;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

			// These subscriptions go into Disposables rather than per data context, so they are
			// set up once per start and are not rebound when the model changes.
			Disposables.Add(_closeButton.Click.Subscribe(_ => Close(null)));
			// Only clicks whose item is an ExpeditionAreaGroupSelectionDialogContentModel reach
			// this handler.
			Disposables.Add(ItemEventExtensions.Subscribe<ExpeditionAreaGroupSelectionDialogContentModel>(_contentListView.ItemClicked, x => Close(x.AreaGroupMaster)));
		}
		void SetContentModels(ExpeditionAreaGroupSelectionDialogContentModel[] value)
		{
			_contentListView.DataContext = value;
		}
	}

	public partial class ExpeditionAreaGroupSelectionDialogModel
	{
		/// <summary>
		/// On the game's expedition model; the selection comes through Subscribe once the dialog
		/// is shown (IDialogUser.ShowDialogModel).
		/// </summary>
		public ExpeditionAreaGroupSelectionDialogModel() : this(Belsavio.Pages.MainScene.Current.DialogModelFactory.ExpeditionModel)
		{
		}
	}
}
