/*
 * Wraps an array of login-history entries as a one-field record, registered with TypeRepository
 * under the name history at index 0, which Get and Set read and write.
 */
using System;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ClientLoginHistory : IRecordAccessor
    {
        public ClientLoginHistoryData[] History { get; set; }

        public ClientLoginHistory()
        {
        }

        public ClientLoginHistory(System.Collections.Generic.IEnumerable<ClientLoginHistoryData> history)
        {
            // Calls DeepClone on each entry and collects the results into a new array; a null
            // sequence leaves History null. The copy constructor also goes through here, whereas
            // Set stores the given array as it is.
            if (history != null) this.History = history.Select(a => a.DeepClone()).ToArray();
        }

        public ClientLoginHistory(ClientLoginHistory x) : this(x.History)
        {
        }

        static ClientLoginHistory()
        {
            var fields = new[] { new RecordFieldInfo(typeof(ClientLoginHistoryData[]), "history", 0) };
            TypeRepository.Register(typeof(ClientLoginHistory), new ComplexTypeInfo(typeof(ClientLoginHistory), fields, -1483591866, new Func<object>(New), null));
        }

        private static ClientLoginHistory New()
        {
            return new ClientLoginHistory();
        }

        object IRecordAccessor.Get(int index)
        {
            return index == 0 ? History : null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) History = (ClientLoginHistoryData[])value;
        }
    }
}
