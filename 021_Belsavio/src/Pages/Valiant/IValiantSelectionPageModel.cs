using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The hero list, opened to change the hero or to choose a story.
    /// </summary>
    public interface IValiantSelectionPageModel
    {
        string Title { get; }

        ValiantSelectionMode SelectionMode { get; }

        Task LoadAsync();

        IEnumerable<ValiantSelectionContentModel> ContentModels { get; }
    }
}
