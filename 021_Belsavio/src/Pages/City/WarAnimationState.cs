/*
 * None, Victory or Defeat for the city war animation, with None as value 0.
 */
namespace Belsavio.Pages.City
{
    public enum WarAnimationState
    {
        None,
        Victory,
        Defeat,
    }
}
