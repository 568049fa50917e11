/*
 * Two modes of the soldier page: Offense is 0 and Defense is 1.
 */
namespace Belsavio.Pages.CitySummary
{
    public enum SoldierPageMode
    {
        Offense,
        Defense,
    }
    
}
