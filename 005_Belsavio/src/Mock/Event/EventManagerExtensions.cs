/*
 * Splits ranking events by whether they are available at a given time, counting an event as
 * available from EventManager.ReadyTimeSeconds before its StartDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Mock.Event
{
    public static class EventManagerExtensions
    {
        /// <summary>
        /// 指定日時に利用可能なランキングイベントを取得する
        /// </summary>
        public static IEnumerable<RankingEventOutline> AvailableEvents(this IEnumerable<RankingEventOutline> outlines, DateTime dateTime) => outlines.Where(x => x.IsAvailable(dateTime));

        /// <summary>
        /// 指定日時に利用不可能なランキングイベントを取得する
        /// </summary>
        public static IEnumerable<RankingEventOutline> NotAvailableEvents(this IEnumerable<RankingEventOutline> outlines, DateTime dateTime) => outlines.Where(x => !x.IsAvailable(dateTime));

        /// <summary>
        /// The comparison is strict. For example, with 60 ready seconds, a time 30 seconds before
        /// StartDate counts as available, but a time exactly 60 seconds before does not.
        /// </summary>
        static bool IsAvailable(this RankingEventOutline outline, DateTime dateTime) => outline.StartDate - TimeSpan.FromSeconds(EventManager.ReadyTimeSeconds) < dateTime;
    }
}
