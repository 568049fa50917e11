/*
 * A period is available only when it is non-null and now lies in the half-open range from Start
 * inclusive to End exclusive.
 */
#pragma warning disable 108,109

using System;

namespace Belsavio.DataModels
{
    public static class PeriodExtensions
    {
        public static bool IsAvailable(this Period p, DateTimeOffset now)
        {
            return (null != p) && (p.Start <= now && now < p.End);
        }
    }
}
