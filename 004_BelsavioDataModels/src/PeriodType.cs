/*
 * The period a time amount counts over: the total (1) or per week (2).
 */
namespace Belsavio.DataModels
{
    public enum PeriodType
    {
        Total = 1,  // ～時間
        Weekly = 2, // ～時間/週
    }
}
