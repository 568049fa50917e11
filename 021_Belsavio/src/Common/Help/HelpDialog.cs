/*
 * Shows a list of help document items in a dialog and closes with a result built by the clicked
 * item. StartInternal runs OnStart, which fills the list from the view model's ContentModels. This
 * happens when a context is set and when ContentModels is raised. StartInternal then wires the
 * close button, which closes without a result.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Help
{
	[DataContextType(typeof(HelpDialogModel))]
	public class HelpDialog : ResultDialogBase<HelpDialogResult>, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDialogModel); }
		}

		public HelpDialogModel ViewModel
		{
			get { return ((HelpDialogModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			// Each non-null context re-subscribes to item clicks and refreshes the list. A null
			// context is ignored, so the previous list stays in place.
			this.DataContextChanged.Subscribe((object dc) =>
			{
				if(ViewModel == null) return;

				this.SetBindingThis(this.ViewModel);

				SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
			});

			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch(value.EventArgs.PropertyName)
				{
					case @"Title":
						break;
					
					case @"ContentModels":
						SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
						break;
				}
			});

			// Covers a context set before Start, which the subscription just above would not
			// report.
			if(ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);

				SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
			}
		}

		[SerializeField]
		Selector _contentListView;

		[SerializeField]
		CommonButton _closeButton;

		protected override void StartInternal()
		{
			this.OnStart();
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			this.Disposables.Add(this._closeButton.Click.Subscribe(() =>
			{
				this.Close();
			}));
		}

		void SetBindingThis(HelpDialogModel value)
		{
			DataContextDisposables.Add(
				_contentListView.ItemClicked.Subscribe(x =>
					{
						// Every list item must implement IHelpDocumentContentModel, or the cast
						// throws. Header and image items return a None result, so clicking them
						// still closes the dialog.
						var result = ((IHelpDocumentContentModel)(x.EventArgs.Item)).CreateHelpDialogResult();
						Close(result);
					}
				)
			);
		}

		void SetContentModels(IHelpDocumentContentModel[] value)
		{
			_contentListView.DataContext = value;
		}
	}

	public class HelpDialogResult
	{
		/// <summary>
		/// The constructor is private, so results come only from the factory methods below. Each
		/// sets Type and at most one payload.
		/// </summary>
		HelpDialogResult()
		{

		}
		public enum ResultType
		{
			None,
			NextHelpTransision,
			PageGroupTransision
		}

		public int? NextHelpId { get; private set;}

		public string PageGroupName { get; private set; }

		public ResultType Type { get; private set; }

		internal static HelpDialogResult None()
		{
			return new HelpDialogResult
			{
				Type = ResultType.None
			};
		}

		internal static HelpDialogResult NextHelpTransition(int helpId)
		{
			return new HelpDialogResult
			{
				Type = ResultType.NextHelpTransision,
				NextHelpId = helpId
			};
		}

		internal static HelpDialogResult PageGroupTransision(string pageGroupNames)
		{
			return new HelpDialogResult
			{
				Type = ResultType.PageGroupTransision,
				PageGroupName = pageGroupNames
			};
		}
	}
}
