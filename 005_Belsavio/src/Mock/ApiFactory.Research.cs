/*
 * Mocks the research upgrade. The node's resource requirements are consumed at once. The node is
 * then raised either immediately or when a job of its required seconds finishes, both through
 * UpgradeResearchInternal, which increments an existing research entry or adds one at grade 1. The
 * response carries what the buffer confirms at the end of the call.
 */
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using UnityEngine;
using WelneLio;

namespace Belsavio.Mock
{
  public partial class ApiFactory
  {
    void InitializeResearchMock()
    {
      Api.RegisterUpgradeResearchMock(UpgradeResearchMock);
    }

    Task<UpgradeResearchResponse> UpgradeResearchMock(UpgradeResearchRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      var repo = syncDiff.Repository;

      var ab = repo.CityAbility;
      var tree = ab.GetAbilityLearning().Trees.FirstOrDefault(t => t.TreeId == arg.TreeId);
      var node = tree.GetNode(arg.NodeId);
      // Only requirements of type RequirementResource are consumed here.
      this.ResourceManager.Consume(node.GetRequirements().OfType<RequirementResource>().Select(r => new ParameterIndexedValue(r.Code, r.Value)));

      if (arg.Instantly)
      {
        UpgradeResearchInternal(syncDiff, arg.TreeId, arg.NodeId);
      }
      else
      {
        int requiredSeconds = node.GetAbilityUpgradeInfo().RequiredSeconds;
        // The job gets the next grade as its target, and its continuation writes into the same
        // buffer instance captured here.
        this.JobManager.AddResearch(requiredSeconds, arg.TreeId, arg.NodeId, node.Info.Grade.Item + 1).Task
          .Then(t => UpgradeResearchInternal(syncDiff, arg.TreeId, arg.NodeId)).FireAndForget();
      }

      var diff = syncDiff.Confirm();
      return Delay().Then(d => new UpgradeResearchResponse(diff));
    }

    void UpgradeResearchInternal(SyncDifferenceBuffer syncDiff, int treeId, int nodeId)
    {
      var existsInfo = syncDiff.Repository.Researches.Items.FirstOrDefault(i => i.TreeId == treeId && i.NodeId == nodeId);
      if (existsInfo != null)
      {
        existsInfo.Grade++;
        syncDiff.Update(SyncRepositoryProperties.Researches, existsInfo);
      }
      else
      {
        syncDiff.Add(SyncRepositoryProperties.Researches, new AbilityLearning(treeId, nodeId, 1));
      }
    }
  }
}
