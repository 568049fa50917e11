/*
 * Lists the recipes available for upgrading equipment and reports which one the user picks. The
 * grid and an empty-state message are refreshed at start and whenever the DataContext is replaced.
 * Property-change events from the model are not observed here.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyUpgradeEquipmentRecipeSelectionPageModel))]
    public class SmithyUpgradeEquipmentRecipeSelectionPage : PageViewBase<MainScene>, IDataContextType, IDialogUser
    {
        [SerializeField]
        private Text _titleText = null;
        [SerializeField]
        private Text _contentListText = null;
        [SerializeField]
        private VirtualizingGridListView _contentListView = null;
        [SerializeField]
        private CommonButton _returnButton = null;
        System.Type IDataContextType.DataContextType => typeof(SmithyUpgradeEquipmentRecipeSelectionPageModel);
        public SmithyUpgradeEquipmentRecipeSelectionPageModel ViewModel => (SmithyUpgradeEquipmentRecipeSelectionPageModel)DataContext;

        /// <summary>
        /// Subscribing first and then pushing the current model covers both a model assigned early
        /// and later replacements.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetContentModels(ViewModel?.ContentModels);
            });

            if (ViewModel == null) return;
            SetContentModels(ViewModel?.ContentModels);
        }

        protected override void StartInternal()
        {
            OnStart();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyUpgradeEquipmentRecipeSelectionPage.SelectEquipmentEnhancementRecipe;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            // Null and empty arrays both show the no-recipe message, and one or more recipes clear
            // it. For example, three recipes leave the text blank.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_SmithyUpgradeEquipmentRecipeSelectionPage.NoRecipeIsAvailableForSelection;
            _contentListView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // No sound is assigned here, so the button keeps whatever sound it already has.
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Returns the recipe of the first clicked item. Each item must be a
        /// SmithyCraftEquipmentSelectionContentModel.
        /// </summary>
        public Task<EquipmentRecipeMaster> AwaitEquipmentRecipeClick(CancellationToken ct)
            => _contentListView.ItemClicked
                .ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
    }
}
