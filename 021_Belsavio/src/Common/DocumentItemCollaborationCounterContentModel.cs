/*
 * Copies the title and count of a collaboration counter item into a content model whose properties
 * only its constructor sets.
 */
namespace Belsavio.Common
{
	using Belsavio.DataModels;

	public class DocumentItemCollaborationCounterContentModel
		: IDocumentItemContentModel
	{
		public DocumentItemCollaborationCounterContentModel(Belsavio.DataModels.DocumentItemCollaborationCounter item)
		{
			Title = item.Title;
			Count = item.Count;
		}

		public string Title { get; private set; }
		public int Count { get; private set; }

	}
}
