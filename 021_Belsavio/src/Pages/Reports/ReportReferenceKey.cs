/*
 * Builds sort and identity keys for either a report id or a chat id, with an optional date. Order
 * and SubOrder carry the sort position. Equals and the cached hash look only at the source kind
 * and the id parts, never at the date. The struct also serves as its own IEqualityComparer by
 * forwarding to those instance members.
 */
using System;
using System.Collections.Generic;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Pages.Reports
{
    /// <summary>
    /// レポート画面、チャット画面を問わず、 一意なキーによるソート順を返す
    /// レポートの最終タイプ・レポート/最終チャットの時刻・IDによって常に一意に並ぶ
    /// なお、レポートは降順、チャットは昇順で並ぶ
    /// </summary>
    public struct ReportReferenceKey : IEqualityComparer<ReportReferenceKey>
    {
        /// <summary>
        /// Tells which constructor built the key and which id type Id.Key holds.
        /// </summary>
        public enum SourceType
        {
            ReportId,
            ChatId,
        }

        /// <summary>
        /// Computed once in each constructor from the same fields Equals compares, so equal keys
        /// hash alike; null or empty ids hash to 0.
        /// </summary>
        private int _hashCode;

        public ReportReferenceKey(ReportId id, DateTimeOffset? date = null)
        {
            Id = new Identity(id);
            Source = SourceType.ReportId;
            // A null report id gives an Order and SubOrder of zero.
            if (id == null)
            {
                Order = 0L;
                SubOrder = 0UL;
            }
            else
            {
                // UtcTicks/1000 counts in 100-microsecond steps. Subtracting from the constant
                // makes a later date give a smaller Order, so 200 steps yields a lower value than
                // 100 steps. The result is shifted left by 3 and the id type OR'd into the low
                // bits; without a date, Order is the type alone.
                Order = ((date != null ? 68719476735L - ((DateTimeOffset)date).UtcTicks/1000 : 0L) << 3)
                      | ((uint) id.Type);
                SubOrder = (ulong) id.Id;
            }
            _hashCode = id != null
                ? Source.GetHashCode()
                ^ id.Type.GetHashCode()
                ^ id.Id.GetHashCode()
                : 0;
        }

        public ReportReferenceKey(ChatId id, DateTimeOffset? date = null)
        {
            Id = new Identity(id);
            Source = SourceType.ChatId;
            if (id == ChatId.Empty)
            {
                Order = 0L;
                SubOrder = 0UL;
            }
            else
            {
                // Negating the date likewise gives later messages a smaller Order. Without a date
                // Order is 0, and SubOrder holds the message id either way.
                Order = date != null
                    ? -(((DateTimeOffset) date).UtcTicks/1000)
                    : 0L;
                SubOrder = id.MessageId;
            }
            _hashCode = id != ChatId.Empty
                ? Source.GetHashCode()
                ^ id.GroupId.GetHashCode()
                ^ id.MessageId.GetHashCode()
                : 0;
        }

        public Identity Id { get; private set; }
        public SourceType Source { get; private set; }
        public long Order { get; private set; }
        public ulong SubOrder { get; private set; }

        #region IEqualityComparer

        public bool Equals(ReportReferenceKey other)
        {
            // Keys of different sources are never equal, and a source the switch does not list
            // also falls through to false.
            if (Source == other.Source)
                switch (Source)
                {
                    case SourceType.ReportId:
                        var thisReportId = (ReportId) Id.Key;
                        var otherReportId = (ReportId) other.Id.Key;

                        // Keys built from a null report id are equal only to each other.
                        if (thisReportId == null || otherReportId == null)
                            return thisReportId == otherReportId;

                        return thisReportId.Type == otherReportId.Type
                            && thisReportId.Id == otherReportId.Id;
                    case SourceType.ChatId:
                        var thisChatId = (Belsavio.DataModels.ChatId) Id.Key;
                        var otherChatId = (Belsavio.DataModels.ChatId) other.Id.Key;

                        // Chat keys are equal when their group and message ids match, whatever
                        // their dates.
                        return thisChatId.GroupId == otherChatId.GroupId
                            && thisChatId.MessageId   == otherChatId.MessageId;
                }

            return false;
        }

        public override bool Equals(object obj)
        {
            return obj is ReportReferenceKey
                ? Equals((ReportReferenceKey) obj)
                : false;
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        /// <summary>
        /// IEqualityComparer
        /// </summary>
        public bool Equals(ReportReferenceKey x, ReportReferenceKey y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// IEqualityComparer
        /// </summary>
        public int GetHashCode(ReportReferenceKey obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
