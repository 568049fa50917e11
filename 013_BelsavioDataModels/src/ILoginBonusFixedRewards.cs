/*
 * Exposes a character image ID and name, drama messages, and reward plans.
 */
namespace Belsavio.DataModels
{
  public interface ILoginBonusFixedRewards
  {
    int CharacterImageId { get; }
    string CharacterName { get; }
    DramaMessage[] Messages { get; }
    RewardPlan[] Rewards { get; }
  }

}
