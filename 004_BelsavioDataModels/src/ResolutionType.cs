/*
 * Resolution levels 0 to 4 in declaration order; unlike MarchLineType, Lowest here is 1 and the
 * values rise with each member.
 */
namespace Belsavio.DataModels
{
    public enum ResolutionType
    {
        Undefined = 0,

        Lowest,

        Low,
        Middle,
        High,
    }
}
