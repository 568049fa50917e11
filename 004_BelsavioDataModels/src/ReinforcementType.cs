/*
 * The direction of a reinforcement: Received (1) or Sent (2).
 */
namespace Belsavio.DataModels
{
    public enum ReinforcementType
    {
        Received = 1,
        Sent = 2,
    }
}
