/*
 * Computes both values once, in the constructor, from the expedition model's collection statuses,
 * and nothing updates them afterwards. The count covers statuses whose expedition ability is
 * completed. The list is built from every non-null available ability across all statuses and
 * displayed through the game masters.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Expedition
{
    public partial class ExpeditionCollectionStatusDialogModel
    {
        public ExpeditionCollectionStatusDialogModel(GameModel game, ExpeditionModel expeditionModel)
        {
            this.CompletedAbilityCount = expeditionModel.ExpeditionCollectionStatuses.Items.Count(x => x.IsExpeditionAbilityCompleted());
            this.AbilityContentModels = this.CreateAbilityContentModels(game.Masters, expeditionModel.ExpeditionCollectionStatuses.Items).ToIndexedArray();
        }

        public int CompletedAbilityCount { get; private set; }
        public AbilityContentModel[] AbilityContentModels { get; private set; }

        private IEnumerable<AbilityContentModel> CreateAbilityContentModels(MasterRepository masters, IEnumerable<ExpeditionCollectionStatus> statuses)
        {
            // Null abilities are dropped before the IndexedDictionary is built, so AbilityDisplay
            // never receives a null entry.
            var abilities = statuses.SelectMany(x => x.GetAvailableAbilities()).Where(x => x != null).ToArray();
            var indexedDictionary = new IndexedDictionary(abilities);
            foreach (var model in AbilityDisplay.Create(indexedDictionary.Items, masters).Select(x => new AbilityContentModel(x)))
            {
                yield return model;
            }
        }
    }
}
