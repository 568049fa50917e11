/*
 * Two destination filters for expeditions: Solo is 0 and Multi is 1.
 */
namespace Belsavio.Pages.Expedition
{
    public enum ExpeditionDestinationFilterType
    {
	    Solo,
        Multi,
    }
}
