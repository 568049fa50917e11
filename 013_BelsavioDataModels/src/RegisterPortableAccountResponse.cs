/*
 * Carries the reply to portable-account registration, which is a SyncDifferences payload plus a
 * login token, and exposes both to a generic serializer by field index. The static constructor
 * registers the layout (0 sync, 1 login_token), and Get and Set mirror it. After decoding, the
 * sync and master repositories are passed down to the payload, and Items then reads difference
 * entries from it.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Because this is a struct, calls through any of these interfaces run on a boxed copy, so a
    /// value written with Set must be read back from that same boxed object.
    /// </summary>
    public struct RegisterPortableAccountResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }
        public string LoginToken { get; set; }

        public RegisterPortableAccountResponse(SyncDifferences sync, string loginToken)
        {
            this.Sync = sync;
            this.LoginToken = loginToken;
        }

        static RegisterPortableAccountResponse()
        {
            // Neither field is flagged true, so GetNumber and SetNumber have no field cases to
            // serve.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterPortableAccountResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterPortableAccountResponse), null, new GeneratedCommon.Reflection.RecordFieldInfo[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 1, false),
            }, 1759087849, () => default(RegisterPortableAccountResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Sync;
                case 1: return this.LoginToken;
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Sync = (SyncDifferences)value; break;
                case 1: this.LoginToken = (string)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // A null Sync is skipped, so a response decoded without sync data still accepts
            // repositories without error.
            if(this.Sync != null) this.Sync.SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if(this.Sync != null) this.Sync.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Nothing runs until enumeration, and a null Sync gives an empty sequence. As a
                // struct iterator, it works on a copy of the struct taken when Items is read.
                if (Sync != null)
                {
                    foreach (var item in this.Sync.GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
