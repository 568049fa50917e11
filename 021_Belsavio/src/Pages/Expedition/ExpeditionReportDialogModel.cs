/*
 * Captures one expedition result as fixed values for the report dialog. The main constructor
 * copies dates, body, rewards, ability differences, alliance gifts, the great-success flag and
 * both drama masters. Every setter is private and only the constructors assign values, so no
 * property change is raised after construction. ReceiveAsync passes the stored result id back to
 * the expedition model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;

namespace Belsavio.Pages.Expedition
{
    public class ExpeditionReportDialogModel : BindableBase
    {
        /// <summary>
        /// Kept only so that ReceiveAsync can reach the expedition model.
        /// </summary>
        ExpeditionModel _expeditionModel;
        /// <summary>
        /// Only the id is stored, not the result object, and it is used when claiming rewards.
        /// </summary>
        int _expeditionResultId;

        public ExpeditionReportDialogModel(ExpeditionModel expeditionModel, ExpeditionResult result)
        {
            _expeditionModel = expeditionModel;
            _expeditionResultId = result.Id;

            // A missing flag counts as not a great success, which skips the first cut-in.
            IsGreatSuccess = result.IsGreatSuccess ?? false;
            GreatSuccessDramaMaster = expeditionModel.SmallMasterExpedition.GreateSuccessDramaMaster;
            CompleteRewardDramaMaster = expeditionModel.SmallMasterExpedition.CompleteRewardDramaMaster;
            EndDate = result.EndDate;
            Body = result.Body;
            Rewards = result.Rewards;
            // Each ability difference becomes one list row, and an empty sequence gives an empty
            // array, which hides the dialog's ability group.
            ExpeditionAbilityListContentModels = result
                .GetExpeditionAbilityDifferences()
                .Select(x => new ExpeditionAbilityListContentModel(x))
                .ToIndexedArray();
            // Every alliance gift master of the destination becomes one reward plan for the gift
            // list.
            AllianceGifts = result.ExpeditionDestinationMaster.AllianceGiftMaster
                .Select(x => x.ToRewardPlan())
                .ToArray();
        }

        public DateTimeOffset EndDate { get; private set; }

        public string Body { get; private set; }

        public RewardPlan[] Rewards { get; private set; }

        public ExpeditionAbilityListContentModel[] ExpeditionAbilityListContentModels { get; private set; }

        public RewardPlanAllianceGift[] AllianceGifts { get; private set; }

        public bool IsGreatSuccess { get; private set; }

        public DramaMaster GreatSuccessDramaMaster { get; private set; }

        public DramaMaster CompleteRewardDramaMaster { get; private set; }

        public Task ReceiveAsync()
        {
            // The same stored id is sent on every call.
            return _expeditionModel.ReceiveExpeditionRewardsAsync(_expeditionResultId);
        }

        /// <summary>
        /// The result on the game's expedition model, reported for one drama of the receive report
        /// (DramaManager.CreateDrama) during the page's stay (ct).
        /// </summary>
        public ExpeditionReportDialogModel(ExpeditionResult result, Drama drama, System.Threading.CancellationToken ct)
            : this(Belsavio.Pages.MainScene.Current.DialogModelFactory.ExpeditionModel, result)
        {
        }
    }
}
