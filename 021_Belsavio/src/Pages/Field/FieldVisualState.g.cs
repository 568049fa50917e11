using WelneLio;

namespace Belsavio.Pages.Field
{
    internal class FieldVisualState
    {
        public const int Close = 0;

        public const int Field = 1;

        public const int MarchFieldBoss = 100;

        public const int March = 101;

        public const int RallyPromotion = 102;
    }
}
