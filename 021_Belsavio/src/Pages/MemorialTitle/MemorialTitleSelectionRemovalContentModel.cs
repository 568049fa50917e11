/*
 * Empty model that makes the thumbnail show the removal cell.
 */
namespace Belsavio.Pages.MemorialTitle
{
    public class MemorialTitleSelectionRemovalContentModel
    {
        public MemorialTitleSelectionRemovalContentModel()
        {
        }
    }
}
