/*
 * Holds one channel's recorded responses plus optional data for a nested channel, and converts it
 * to and from nested string-keyed dictionaries. Serialize writes a table with a discriminator key,
 * a "logs" list and, when present, a "nested" table; entries that are themselves ReplicationData
 * become such tables, nulls stay null, and every other entry is cast to T and passed to the
 * caller's function. Deserialize reverses this, telling a nested table from a message by the
 * discriminator key alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TaskInteraction
{
    public class ReplicationData
    {
        public IEnumerable<object> ResponseLogs { get; }
        public ReplicationData NestedData { get; }

        public ReplicationData(IEnumerable<object> responseLogs, ReplicationData nestedData)
        {
            ResponseLogs = responseLogs;
            NestedData = nestedData;
        }

        private const string ReplicationKey = "rdiscriminator";

        [System.Diagnostics.Conditional("DEBUG")]
        public void SetMessageLogs(IEnumerable<object> logs)
        {

        }

        /// <summary>
        /// Expects "logs" to be a List&lt;object&gt; whose items are dictionaries or null; any
        /// other shape fails with a cast exception.
        /// </summary>
        public static ReplicationData Deserialize<T>(Dictionary<string, object> table, Func<Dictionary<string, object>, T> deserialize)
        {
            var logs = (List<object>)table["logs"];
            var list = new List<object>();
            foreach (Dictionary<string, object> log in logs)
            {
                if (log == null)
                    list.Add(null);
                else if (log.ContainsKey(ReplicationKey))
                {
                    list.Add(Deserialize<T>(log, deserialize));
                }
                else
                {
                    var message = deserialize(log);
                    list.Add(message);
                }
            }

            ReplicationData nested = null;
            object nestedData;
            if (table.TryGetValue("nested", out nestedData))
                nested = ReplicationData.Deserialize<T>((Dictionary<string, object>)nestedData, deserialize);

            return new ReplicationData(list, nested);
        }

        public Dictionary<string, object> Serialize<T>(Func<T, Dictionary<string, object>> serialize) where T : class
        {
            var list = new List<Dictionary<string, object>>();
            foreach (var log in ResponseLogs)
            {
                if (log == null)
                    list.Add(null);
                else
                {
                    var nested = log as ReplicationData;
                    if (nested != null)
                    {
                        list.Add(nested.Serialize(serialize));
                    }
                    else
                        list.Add(serialize((T)log));
                }
            }
            var table = new Dictionary<string, object>();
            // Only the key's presence matters; Deserialize never reads its value.
            table[ReplicationKey] = 0;
            table["logs"] = list;

            if (NestedData != null)
                table["nested"] = NestedData.Serialize(serialize);
            return table;
        }
    }
}
