/*
 * Registers quest mocks that delegate to QuestManager and reply after a delay. Reading a first
 * situation marks it completed and returns the manager's differences, and listing returns the
 * current quests as an array. Collecting a reward updates the manager before the quest list and
 * the confirmed sync differences are read, so both already show the collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using UnityEngine;
using WelneLio;

namespace Belsavio.Mock
{
  public partial class ApiFactory
  {
    void InitializeQuestMock()
    {
      Api.RegisterGetQuestsMock(GetQuests);
      Api.RegisterCollectQuestRewardMock(CollectQuestReward);
      Api.RegisterReadFirstSituationMock(ReadFirstSituation);
    }

    Task<ReadFirstSituationResponse> ReadFirstSituation(ReadFirstSituationRequest arg)
    {
      QuestManager.CompletedFirstSituation(arg.Id);

      return WithDelay(new ReadFirstSituationResponse(QuestManager.GetDifferences()));
    }
    Task<GetQuestsResponse> GetQuests(GetQuestsRequest arg)
    {
      var quests = QuestManager.Quests;
      var result = WithDelay(new GetQuestsResponse(quests.ToArray()));
      return result;
    }
    Task<CollectQuestRewardResponse> CollectQuestReward(CollectQuestRewardRequest arg)
    {
      QuestManager.Collect(arg.Id);
      var quests = QuestManager.Quests;
      var syncDiffs = GetSyncDifferenceBuffer();
      var result = WithDelay(new CollectQuestRewardResponse(quests.ToArray(), syncDiffs.Confirm()));
      return result;
    }
  }
}
