using WelneLio;

namespace Belsavio.Pages.Field
{
    public enum OperationCreationType
    {
        March,
        RallyPromotion,
        TeleportationGate,
        RallyMarshall
    }
}
