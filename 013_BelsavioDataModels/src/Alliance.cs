/*
 * Declares the request and response records for creating an alliance, and registers each one's
 * field layout with TypeRepository when the runtime initializes the type. Generic code reads and
 * writes fields by position through IRecordAccessor. Fields registered with a true flag can also
 * be reached through IRecordNumberAccessor. The indexes in every switch must therefore match the
 * index given in the registration. The response also passes a SyncRepository or MasterRepository
 * down to its nested records, and it exposes the sync differences it carries as a sequence.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
#pragma warning disable CS1591
namespace Belsavio.DataModels
{
    /// <summary>
    /// Each switch below uses the same 0 to 5 indexes as the registration table, so reordering a
    /// property means changing both places.
    /// </summary>
    public struct CreateAllianceRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string Name { get; set; }

        public string Tag { get; set; }

        public string Description { get; set; }

        public int IconId { get; set; }

        public string LanguageCode { get; set; }

        public bool? RequiresApproval { get; set; }

        public CreateAllianceRequest(
            string name,
            string tag,
            string description,
            int iconId,
            string languageCode,
            bool? requiresApproval)
        {
            this.Name = name;
            this.Tag = tag;
            this.Description = description;
            this.IconId = iconId;
            this.LanguageCode = languageCode;
            this.RequiresApproval = requiresApproval;
        }

        static CreateAllianceRequest()
        {
            // Only icon_id and requires_approval are flagged true here, and they are the only
            // fields that GetNumber and SetNumber handle. String fields go through Get and Set
            // only.
            TypeRepository.Register(typeof(CreateAllianceRequest), new ComplexTypeInfo(
                typeof(CreateAllianceRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(string), @"name", 0, false),
                    new RecordFieldInfo(typeof(string), @"tag", 1, false),
                    new RecordFieldInfo(typeof(string), @"description", 2, false),
                    new RecordFieldInfo(typeof(int), @"icon_id", 3, true),
                    new RecordFieldInfo(typeof(string), @"language_code", 4, false),
                    new RecordFieldInfo(typeof(bool?), @"requires_approval", 5, true),
                },
                -2009183135,
                () => new CreateAllianceRequest()));
        }
        /// <summary>
        /// Returns null for any index outside 0 to 5 instead of throwing, so a caller can't tell an
        /// unknown index from a string field that is null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Name;
                case 1:
                    return this.Tag;
                case 2:
                    return this.Description;
                case 3:
                    return this.IconId;
                case 4:
                    return this.LanguageCode;
                case 5:
                    return this.RequiresApproval;
            }
            return default(object);
        }
        /// <summary>
        /// Only indexes 3 and 5 map to numbers. Every other index, including the string fields,
        /// yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 3:
                    return this.IconId;
                case 5:
                    return this.RequiresApproval;
            }
            return default(Number);
        }
        /// <summary>
        /// This is a struct with an explicit interface implementation, so the method can only be
        /// reached through an interface reference, which boxes the struct. The write lands in that
        /// boxed copy, not in a variable the caller still holds.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Name = (string)value;
                    break;
                case 1:
                    this.Tag = (string)value;
                    break;
                case 2:
                    this.Description = (string)value;
                    break;
                case 3:
                    // Unboxing with (int) throws InvalidCastException for null or for a boxed
                    // value of another type, such as a long. The string casts accept null.
                    this.IconId = (int)value;
                    break;
                case 4:
                    this.LanguageCode = (string)value;
                    break;
                case 5:
                    // The (bool?) cast accepts null as well as a boxed bool, so an absent value
                    // clears the flag instead of failing.
                    this.RequiresApproval = (bool?)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 3:
                    this.IconId = (int)value;
                    break;
                case 5:
                    this.RequiresApproval = (bool?)value;
                    break;
            }
        }
    }
    /// <summary>
    /// Neither field is registered as numeric, so GetNumber always returns default(Number) and
    /// SetNumber ignores every index.
    /// </summary>
    public struct CreateAllianceResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public AllianceDetail AllianceDetail { get; set; }

        public SyncDifferences Sync { get; set; }

        public CreateAllianceResponse(
            AllianceDetail allianceDetail,
            SyncDifferences sync)
        {
            this.AllianceDetail = allianceDetail;
            this.Sync = sync;
        }

        static CreateAllianceResponse()
        {
            TypeRepository.Register(typeof(CreateAllianceResponse), new ComplexTypeInfo(
                typeof(CreateAllianceResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(AllianceDetail), @"alliance_detail", 0, false),
                    new RecordFieldInfo(typeof(SyncDifferences), @"sync", 1, false),
                },
                -179966934,
                () => new CreateAllianceResponse()));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.AllianceDetail;
                case 1:
                    return this.Sync;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.AllianceDetail = (AllianceDetail)value;
                    break;
                case 1:
                    this.Sync = (SyncDifferences)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        /// <summary>
        /// Forwards the repository to each non-null member in turn. A null member is skipped, so a
        /// partly filled response doesn't fail here. The MasterRepository overload below does the
        /// same.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.AllianceDetail != null) ((object)this.AllianceDetail).SetRepository(repository);
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.AllianceDetail != null) ((object)this.AllianceDetail).SetRepository(repository);
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }

        /// <summary>
        /// The getter is an iterator, so nothing runs until enumeration starts. Because this is a
        /// struct, the iterator works on a copy of this, so changing Sync on the original
        /// afterwards doesn't affect a sequence already obtained. A null Sync yields an empty
        /// sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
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
