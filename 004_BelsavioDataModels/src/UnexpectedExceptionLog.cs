/*
 * Collects unexpected exception entries together with user, device and client details, rejecting
 * any entry whose message hash has been seen before. TryAddException appends accepted entries to
 * the Items array one at a time. CreateLogItem turns an exception and its context into an entry.
 * The static constructor registers the five record fields for index-based access.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public partial class UnexpectedExceptionLog : IRecordAccessor
    {
        /// <summary>
        /// Rejects null items and items without a message; returns true only when the entry was
        /// appended.
        /// </summary>
        public bool TryAddException(UnexpectedExceptionLogItem item)
        {
            if (item == null || item.Message == null)
                return false;

            // Only the hash is remembered, so two different messages with equal hashes count as
            // one.
            var hash = item.Message.GetHashCode();
            if (_exceptionHashSet.Contains(hash))
                return false;
            else
            {
                _exceptionHashSet.Add(hash);
                // The first entry starts a one-element array; later entries are added through
                // ArrayConcat.
                if (Items == null)
                    Items = new[] { item };
                else
                    Items = Items.ArrayConcat(item);

                return true;
            }
        }

        public static UnexpectedExceptionLogItem CreateLogItem(
            System.Exception ex,
            System.DateTimeOffset date,
            string timeZoneName,
            double timeZoneOffset,
            IEnumerable<string> pageStack,
            string languageCode)
        {
            // The exception's type name and its message including inner exceptions fill the last
            // two fields, so ex must not be null.
            return new UnexpectedExceptionLogItem(
                date,
                timeZoneName,
                timeZoneOffset,
                pageStack,
                languageCode,
                ex.GetType().ToString(),
                ex.GetMessageWithInternalExceptions());
        }

        public void Clear()
        {
            // Only Items is cleared. The hash set is kept, so a message logged before Clear is
            // still rejected afterwards.
            Items = null;
        }
    }

    public partial class UnexpectedExceptionLog
    {
        /// <summary>
        /// Not a registered record field, and the copy constructor does not carry it over, so a
        /// copy accepts messages the source already holds.
        /// </summary>
        private HashSet<int> _exceptionHashSet = new HashSet<int>();
    }

    public partial class UnexpectedExceptionLog
    {
        public int UserId { get; set; }

        public string DeviceName { get; set; }

        public string ClientVersion { get; set; }

        public string BuildNumber { get; set; }

        public UnexpectedExceptionLogItem[] Items { get; set; }

        public UnexpectedExceptionLog()
        {
        }

        public UnexpectedExceptionLog(
            int userId,
            string deviceName,
            string clientVersion,
            string buildNumber,
            IEnumerable<UnexpectedExceptionLogItem> items)
        {
            this.UserId = userId;
            this.DeviceName = deviceName;
            this.ClientVersion = clientVersion;
            this.BuildNumber = buildNumber;
            // Null items leave Items null; each element is passed through DeepClone.
            if (items != null)
                this.Items = System.Array.ConvertAll(System.Linq.Enumerable.ToArray(items), a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a));
        }

        public UnexpectedExceptionLog(UnexpectedExceptionLog x)
            : this(x.UserId, x.DeviceName, x.ClientVersion, x.BuildNumber, x.Items)
        {
        }

        static UnexpectedExceptionLog()
        {
            // Indexes 0 to 4 must stay in step with the Get and Set switches.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UnexpectedExceptionLog), new ComplexTypeInfo(typeof(UnexpectedExceptionLog), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "user_id", 0),
                new RecordFieldInfo(typeof(string), "device_name", 1),
                new RecordFieldInfo(typeof(string), "client_version", 2),
                new RecordFieldInfo(typeof(string), "build_number", 3),
                new RecordFieldInfo(typeof(UnexpectedExceptionLogItem[]), "items", 4)
            }, -1588056795, New, null));
        }

        static UnexpectedExceptionLog New()
        {
            return new UnexpectedExceptionLog();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.UserId;
                case 1: return this.DeviceName;
                case 2: return this.ClientVersion;
                case 3: return this.BuildNumber;
                case 4: return Items;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.UserId = (int)value; break;
                case 1: this.DeviceName = (string)value; break;
                case 2: this.ClientVersion = (string)value; break;
                case 3: this.BuildNumber = (string)value; break;
                case 4: this.Items = (UnexpectedExceptionLogItem[])value; break;
            }
        }
    }
}
