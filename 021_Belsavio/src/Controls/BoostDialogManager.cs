/*
 * Opens the boost dialog modally on the current page of MainScene.Current. The dialog model is
 * built through the dialog model factory from a sequence of boost categories.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;

namespace Belsavio.Controls
{
    public partial class BoostDialogManager
    {
        private readonly DialogModelFactory _dialogModelFactory;
        private readonly GameModel _game;

        public BoostDialogManager(DialogModelFactory dialogModelFactory)
        {
            _dialogModelFactory = dialogModelFactory;
        }

        public Task ShowAsync()
        {
            // Passes an empty category sequence to the overload below.
            return ShowAsync(Enumerable.Empty<BoostCategoryType>());
        }

        /// <summary>
        /// Opens the boost dialog on the current page, listing the boosts of the categories given.
        /// </summary>
        public Task ShowAsync(IEnumerable<BoostCategoryType> categoryTypes)
        {
            var model = _dialogModelFactory.CreateBoost(categoryTypes);
            return MainScene.Current.GetCurrentPageDialogGroup().ShowModalDialogAsync(model);
        }
    }
}
