/*
 * Wraps a document's text item for help display; creating a help result from it yields
 * HelpDialogResult.None.
 */
using System;

namespace Belsavio.Common.Help
{
	public class HelpDocumentTextContentModel : IHelpDocumentContentModel
	{
		public HelpDocumentTextContentModel( DataModels.DocumentItemText content )
		{
			this.Text = content.Text;
		}
		

		

		public String Text
		{
			get;
			private set;
		}



		public HelpDialogResult CreateHelpDialogResult()
		{
			return HelpDialogResult.None();
		}
	}
	
}
