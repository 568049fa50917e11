/*
 * Snapshots one AbilityDisplay into a fixed row: name, formatted rate, a negativity flag and the
 * row index used for striping.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Research {
  public class ResearchSummaryAbilityContentModel {
    public ResearchSummaryAbilityContentModel(AbilityDisplay indexedValue, int index) {
      Name = indexedValue.Name;
      Rate = indexedValue.FormattedValue;
      IsMinus = indexedValue.Value < 0;
      Index = index;
    }

    public string Name { get; private set; }
    public string Rate { get; private set; }
    public bool IsMinus { get; private set; }
    public int Index { get; private set; }
  }
}
