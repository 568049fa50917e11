/*
 * Shows a plain help document text block. The view copies the model's Text into its UI Text at
 * Start and whenever a non-null context arrives.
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
	[DataContextType(typeof(HelpDocumentTextContentModel))]
	public class HelpDocumentTextContent : CommonView, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentTextContentModel); }
		}

		public HelpDocumentTextContentModel ViewModel
		{
			get { return ((HelpDocumentTextContentModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			this.DataContextChanged.Subscribe((object dc) =>
			{
				// A null context leaves the previous text on screen rather than clearing it.
				if(ViewModel == null) return;

				this._textText.text = (ViewModel == null) ? null : ViewModel.Text;
			});

			if(ViewModel != null)
			{
				this._textText.text = (ViewModel == null) ? null : ViewModel.Text;
			}
		}

		[SerializeField]
		Text _textText;

		protected override void StartInternal()
		{
			this.OnStart();
		}
	}
}
