/*
 * Shows a help document button that switches to another page group. The model copies PageGroupName
 * and Label from a DocumentItemPageButton and turns the name into a PageGroupTransision result.
 * The view sets the button label and, on each click, pushes itself through the inherited _Click
 * stream rather than acting on its own.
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
	[DataContextType(typeof(HelpDocumentPageButtonContentModel))]
	public class HelpDocumentPageButtonContent : CommonView, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentPageButtonContentModel); }
		}

		public HelpDocumentPageButtonContentModel ViewModel
		{
			get { return ((HelpDocumentPageButtonContentModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			this.DataContextChanged.Subscribe((object dc) =>
			{
				// A null context is ignored, so the earlier label stays on the button.
				if(ViewModel == null) return;

				this.SetBindingThis(this.ViewModel);

				SetLabel((ViewModel == null) ? null : ViewModel.Label);
			});

			if(ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);

				SetLabel((ViewModel == null) ? null : ViewModel.Label);
			}
		}

		[SerializeField]
		CommonButton _pageTransitionButton;

		protected override void StartInternal()
		{
			this.OnStart();
		}

		void SetBindingThis(HelpDocumentPageButtonContentModel value)
		{
			DataContextDisposables.Add(
				_pageTransitionButton.Click.Subscribe(_ =>
					{
						this._Click.OnNext(this);
					}
				)
			);
		}

		void SetLabel(string value)
		{
			_pageTransitionButton.Label = value;
		}
	}

	public class HelpDocumentPageButtonContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentPageButtonContentModel (DocumentItemPageButton item)
		{
			this.PageGroupName = item.PageGroupName;
			this.Label = item.Label;
		}

		public string PageGroupName { get; private set; }

		public string Label { get; private set; }

		public HelpDialogResult CreateHelpDialogResult()
		{
			// For example, a page group named Basics gives Type PageGroupTransision with
			// PageGroupName Basics and no NextHelpId.
			return HelpDialogResult.PageGroupTransision(PageGroupName);
		}
	}
}
