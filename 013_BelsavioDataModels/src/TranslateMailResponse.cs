/*
 * Wraps a single Report as a serializable reply record, registered with TypeRepository in the
 * static constructor and read or written at index 0. It also takes a sync repository and a master
 * repository and hands each one on to the wrapped report when a report is present. Dependencies
 * set on the response therefore reach the report inside it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct TranslateMailResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public Report Mail { get; set; }

        public TranslateMailResponse(Report mail)
        {
            Mail = mail;
        }

        static TranslateMailResponse()
        {
            TypeRepository.Register(typeof(TranslateMailResponse), new ComplexTypeInfo(
                typeof(TranslateMailResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(Report), "mail", 0, false),
                },
                927991075,
                () => new TranslateMailResponse(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Mail;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // An object that is not a Report makes the cast throw; null is stored as is.
                case 0: Mail = (Report)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // A null Mail is skipped, so a repository passed before Mail is filled reaches
            // nothing, and the call has to be made again afterwards. The cast to object makes the
            // call bind to a SetRepository that takes its target as object.
            if (Mail != null) ((object)Mail).SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The master repository uses the same forwarding and the same null check, independent
            // of the sync path.
            if (Mail != null) ((object)Mail).SetRepository(repository);
        }
    }
}
