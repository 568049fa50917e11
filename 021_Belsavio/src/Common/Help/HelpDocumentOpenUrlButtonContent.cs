/*
 * Shows a help document button that opens a web address. The model copies Url and Label from a
 * DocumentItemOpenUrlButton. The view sets the button label and, on click, passes the bound
 * model's Url to Application.OpenURL. Its dialog result is a PageGroupTransision carrying the Url
 * string.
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
	[DataContextType(typeof(HelpDocumentOpenUrlButtonContentModel))]
	public class HelpDocumentOpenUrlButtonContent : CommonView, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentOpenUrlButtonContentModel); }
		}

		public HelpDocumentOpenUrlButtonContentModel ViewModel
		{
			get { return ((HelpDocumentOpenUrlButtonContentModel)this.DataContext); }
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

			// Binds a context that was already set before Start, since DataContextChanged only
			// reports later changes.
			if(ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);

				SetLabel((ViewModel == null) ? null : ViewModel.Label);
			}
		}

		[SerializeField]
		CommonButton _openUrlButton;

		protected override void StartInternal()
		{
			this.OnStart();
		}

		void SetBindingThis(HelpDocumentOpenUrlButtonContentModel value)
		{
			DataContextDisposables.Add(
				_openUrlButton.Click.Subscribe(_ =>
					{
						// Uses the model captured at binding time, so a click opens the address of
						// the context that was current when this subscription was made.
						UnityEngine.Application.OpenURL(value.Url);
					}
				)
			);
		}

		void SetLabel(string value)
		{
			_openUrlButton.Label = value;
		}
	}

	public class HelpDocumentOpenUrlButtonContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentOpenUrlButtonContentModel(DocumentItemOpenUrlButton item)
		{
			this.Url = item.Url;
			this.Label = item.Label;
		}

		public string Url { get; private set; }

		public string Label { get; private set; }

		public HelpDialogResult CreateHelpDialogResult()
		{
			// Hands the Url to the dialog as its page group name.
			return HelpDialogResult.PageGroupTransision(Url);
		}
	}
}
