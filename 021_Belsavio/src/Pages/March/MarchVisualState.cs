/*
 * Integer state keys for the march navigator.
 */
namespace Belsavio.Pages.March
{
    class MarchVisualState
    {
        public const int Close = 0;
        public const int March = 1;
    }
}
