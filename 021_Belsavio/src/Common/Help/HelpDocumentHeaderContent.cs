/*
 * Shows a help document header line. The model copies Text from a DocumentItemHeader. The view
 * writes that Text into a UI Text at Start and again whenever a non-null context arrives. Its
 * dialog result is None, so choosing a header carries no navigation.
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
	[DataContextType(typeof(HelpDocumentHeaderContentModel))]
	public class HelpDocumentHeaderContent : CommonView, IDataContextType
	{
		#region data context

		Type IDataContextType.DataContextType
		{
			get { return typeof(HelpDocumentHeaderContentModel); }
		}

		public HelpDocumentHeaderContentModel ViewModel
		{
			get { return ((HelpDocumentHeaderContentModel)this.DataContext); }
		}

		#endregion

		void OnStart()
		{
			this.DataContextChanged.Subscribe((object dc) =>
			{
				// A null context is skipped, so the label keeps its previous text.
				if(ViewModel == null) return;

				SetText((ViewModel == null) ? null : ViewModel.Text);
			});

			if(ViewModel != null)
			{
				SetText((ViewModel == null) ? null : ViewModel.Text);
			}
		}

		[SerializeField]
		Text _headerText;

		protected override void StartInternal()
		{
			this.OnStart();
		}

		void SetText(string value)
		{
			_headerText.text = value;
		}
	}

	public class HelpDocumentHeaderContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentHeaderContentModel(DocumentItemHeader content)
		{
			this.Text = content.Text;
		}

		public string Text { get; private set; }

		public HelpDialogResult CreateHelpDialogResult()
		{
			return HelpDialogResult.None();
		}
	}
}
