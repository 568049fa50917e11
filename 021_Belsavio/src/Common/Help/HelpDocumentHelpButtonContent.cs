/*
 * Shows a help document button that leads to another help entry. The model keeps HelpId and Label
 * from a DocumentItemHelpButton and turns HelpId into a NextHelpTransition result. The view sets
 * the button label and, on each click, pushes itself through the inherited _Click stream.
 */
using System;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Help
{
	[DataContextType(typeof(HelpDocumentHelpButtonContentModel))]
	public class HelpDocumentHelpButtonContent : CommonView, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentHelpButtonContentModel); }
		}

		public HelpDocumentHelpButtonContentModel ViewModel
		{
			get { return ((HelpDocumentHelpButtonContentModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			this.DataContextChanged.Subscribe((object dc) =>
			{
				if(ViewModel == null) return;

				this.SetBindingThis(this.ViewModel);

				SetLabel((ViewModel == null) ? null : ViewModel.Label);
			});

			// Handles a context that was set before Start, which the subscription above would not
			// report.
			if(ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);

				SetLabel((ViewModel == null) ? null : ViewModel.Label);
			}
		}

		[SerializeField]
		CommonButton _helpButton;

		protected override void StartInternal()
		{
			this.OnStart();
		}

		void SetBindingThis(HelpDocumentHelpButtonContentModel value)
		{
			DataContextDisposables.Add(
				this._helpButton.Click.Subscribe(_ =>
					{
					// Emits the view rather than the model, so a listener reaches HelpId through
					// the view's ViewModel.
					this._Click.OnNext(this);
					}
				)
			);
		}

		void SetLabel(string value)
		{
			this._helpButton.Label = value;
		}
	}

	public class HelpDocumentHelpButtonContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentHelpButtonContentModel(DocumentItemHelpButton content)
		{
			this.HelpId = content.HelpId;
			this.Label = content.Label;
		}

		public int HelpId { get; private set; }

		public string Label { get; private set; }

		public HelpDialogResult CreateHelpDialogResult()
		{
			// For example, HelpId 12 yields a result with Type NextHelpTransision and NextHelpId
			// 12.
			return HelpDialogResult.NextHelpTransition(HelpId);
		}
	}
}
