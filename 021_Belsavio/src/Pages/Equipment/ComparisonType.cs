/*
 * Three comparison kinds for equipment, changing, upgrade and evolution, valued 0 to 2.
 */
namespace Belsavio.Pages.Equipment
{
	public enum ComparisonType
	{
        Changing,
        Upgrade,
        Evolution,
	}
}
