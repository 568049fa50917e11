/*
 * Copies the master id and label of a collaboration code input item into a content model whose
 * properties only its constructor sets.
 */
namespace Belsavio.Common
{
	using Belsavio.DataModels;

	public class DocumentItemCollaborationCodeInputContentModel
		: IDocumentItemContentModel
	{
		public DocumentItemCollaborationCodeInputContentModel(Belsavio.DataModels.DocumentItemCollaborationCodeInput item)
		{
			CollaborationMasterId = item.CollaborationMasterId;
			Label = item.Label;
		}

		public int CollaborationMasterId { get; private set; }
		public string Label { get; private set; }
	}
}
