/*
 * Defines request and response records that a serialization layer reads and writes by field index.
 * Each class registers a ComplexTypeInfo in its static constructor. It lists every field with a
 * type, a wire name and an index, plus a factory that returns an empty instance. An empty object
 * can then be filled through IRecordAccessor.Set and read back through Get, using the same indexes
 * as the registration. Value constructors store deep clones of reference arguments that are not
 * null, and copy constructors route through them. The response classes also pass MasterRepository
 * and SyncRepository down to child records and expose their sync differences as one flat sequence.
 */
namespace Belsavio.DataModels {
using System.Collections.Generic;
using Oc;
using Oc.Collections;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;
using HashStream = GeneratedCommon.HashStream;
using SerializationException = GeneratedCommon.SerializationException;
using SuppressWarnings =System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

#pragma warning disable 109, 1591, 1573, 465, 3008, 3009

public class BuySkuItemRequest : IRecordAccessor
{
    #region Properties
    public Belsavio.DataModels.Purchase Purchase
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public BuySkuItemRequest()
    {
    }

    public BuySkuItemRequest(Belsavio.DataModels.Purchase purchase)
    {
        // A null purchase leaves Purchase null instead of throwing. Otherwise the property holds
        // what DeepClone returns, not the caller's reference.
        if (purchase != null) this.Purchase = purchase.DeepClone();
    }

    /// <summary>
    /// Chains to the value constructor, so a copy gets the same clone treatment. Passing a null x
    /// throws NullReferenceException when x.Purchase is read.
    /// </summary>
    public BuySkuItemRequest(BuySkuItemRequest x)
        : this(x.Purchase)
    {
    }

    #endregion
    #region Static Constructor
    static BuySkuItemRequest()
    {
        // Runs once, before the type is first used, so the registration exists only after
        // something touches BuySkuItemRequest. Index 0 here must match the case labels in Get and
        // Set. Renumbering one without the others would put values in the wrong property.
        TypeRepository.Register(typeof(BuySkuItemRequest), new ComplexTypeInfo(
            typeof(BuySkuItemRequest),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Belsavio.DataModels.Purchase), "purchase", 0),
            },
            1861673159, New, null));
    }

    private static BuySkuItemRequest New()
    {
        return new BuySkuItemRequest();
    }
    #endregion
    #region IRecordAccessor Implementation
    /// <summary>
    /// An index other than 0 returns null. That result cannot be told apart from a Purchase that is
    /// itself null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.Purchase;
        default:
            break;
        }
        return null;
    }

    /// <summary>
    /// An unknown index is silently ignored. A value that is not a Purchase throws
    /// InvalidCastException, while null is accepted and clears the property.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            this.Purchase = (Belsavio.DataModels.Purchase)value;
            break;
        default:
            break;
        }
    }
    #endregion
}

public class CancelAllianceJoinRequestRequest : IRecordAccessor
{
    #region Properties
    public int AllianceId
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public CancelAllianceJoinRequestRequest()
    {
    }

    public CancelAllianceJoinRequestRequest(int allianceId)
    {
        this.AllianceId = allianceId;
    }

    public CancelAllianceJoinRequestRequest(CancelAllianceJoinRequestRequest x)
        : this(x.AllianceId)
    {
    }

    #endregion
    #region Static Constructor
    static CancelAllianceJoinRequestRequest()
    {
        // Registers one int field under the wire name "alliance_id" at index 0. The integer
        // argument and the New delegate are passed through unchanged, as in the other classes.
        TypeRepository.Register(typeof(CancelAllianceJoinRequestRequest), new ComplexTypeInfo(
            typeof(CancelAllianceJoinRequestRequest),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "alliance_id", 0),
            },
            969556376, New, null));
    }

    private static CancelAllianceJoinRequestRequest New()
    {
        return new CancelAllianceJoinRequestRequest();
    }
    #endregion
    #region IRecordAccessor Implementation
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            // The int is boxed on return, so index 0 always yields a non-null object, even when
            // AllianceId is 0.
            return this.AllianceId;
        default:
            break;
        }
        return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            // This is an unboxing cast. A null value throws NullReferenceException. A boxed value
            // of another numeric type, such as a long holding 5, throws InvalidCastException even
            // though 5 fits in an int.
            this.AllianceId = (int)value;
            break;
        default:
            break;
        }
    }
    #endregion
}

public class CancelColosseumTeleportRequest : IRecordAccessor
{
    #region Properties
    public string LoginToken
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public CancelColosseumTeleportRequest()
    {
    }

    public CancelColosseumTeleportRequest(string loginToken)
    {
        // Unlike the record-typed fields elsewhere, the string is stored as given, with no clone,
        // and null is kept.
        this.LoginToken = loginToken;
    }

    public CancelColosseumTeleportRequest(CancelColosseumTeleportRequest x)
        : this(x.LoginToken)
    {
    }

    #endregion
    #region Static Constructor
    static CancelColosseumTeleportRequest()
    {
        TypeRepository.Register(typeof(CancelColosseumTeleportRequest), new ComplexTypeInfo(
            typeof(CancelColosseumTeleportRequest),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "login_token", 0),
            },
            1343334142, New, null));
    }

    private static CancelColosseumTeleportRequest New()
    {
        return new CancelColosseumTeleportRequest();
    }
    #endregion
    #region IRecordAccessor Implementation
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.LoginToken;
        default:
            break;
        }
        return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            // A null value is accepted. A non-string value throws InvalidCastException.
            this.LoginToken = (string)value;
            break;
        default:
            break;
        }
    }
    #endregion
}

/// <summary>
/// Response that carries a colosseum difference plus general sync differences. It forwards
/// repositories into those children and flattens both into ISyncDifferenceResponse.Items.
/// </summary>
public class CancelColosseumTeleportResponse : IRecordAccessor, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>, ISyncDifferenceResponse
{
    /// <summary>
    /// Hold the repositories last passed to the two SetRepository methods below. A later call
    /// replaces the earlier value.
    /// </summary>
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    #region Properties
    public SyncDifference<Belsavio.DataModels.ColosseumInfo> ColosseumInfo
    {
        get;
        set;
    }

    public SyncDifferences Sync
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public CancelColosseumTeleportResponse()
    {
    }

    /// <summary>
    /// Each argument is checked and cloned on its own, so either may be null while the other is
    /// still copied.
    /// </summary>
    public CancelColosseumTeleportResponse(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.ColosseumInfo> colosseumInfo, Belsavio.DataModels.SyncDifferences sync)
    {
        if (colosseumInfo != null) this.ColosseumInfo = colosseumInfo.DeepClone();
        if (sync != null) this.Sync = sync.DeepClone();
    }

    public CancelColosseumTeleportResponse(CancelColosseumTeleportResponse x)
        : this(x.ColosseumInfo, x.Sync)
    {
    }

    #endregion
    #region Static Constructor
    static CancelColosseumTeleportResponse()
    {
        // Two fields: colosseum_info at index 0 and sync at index 1. Get and Set use the same
        // numbers.
        TypeRepository.Register(typeof(CancelColosseumTeleportResponse), new ComplexTypeInfo(
            typeof(CancelColosseumTeleportResponse),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.ColosseumInfo>), "colosseum_info", 0),
                new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 1),
            },
            -863122659, New, null));
    }

    private static CancelColosseumTeleportResponse New()
    {
        return new CancelColosseumTeleportResponse();
    }
    #endregion
    #region IRecordAccessor Implementation
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.ColosseumInfo;
        case 1:
            return this.Sync;
        default:
            break;
        }
        return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            // The cast must name the exact generic type. A SyncDifference of any other item type
            // throws InvalidCastException.
            this.ColosseumInfo = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.ColosseumInfo>)value;
            break;
        case 1:
            this.Sync = (Belsavio.DataModels.SyncDifferences)value;
            break;
        default:
            break;
        }
    }
    #endregion
    #region Implementation of IDependent
    /// <summary>
    /// Only Sync receives the master repository here. ColosseumInfo gets a repository solely
    /// through the SyncRepository overload. A Sync assigned after this call does not receive the
    /// repository, so fields should be filled before repositories are set.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        _masters = repository;
        if ((object)this.Sync != null) DependentExtensions.SetRepository<MasterRepository>(this.Sync, repository);
    }

    /// <summary>
    /// Forwards to both children when present. Calling it again re-forwards the new repository to
    /// whichever fields are set at that moment.
    /// </summary>
    void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        _inventories = repository;
        if ((object)this.ColosseumInfo != null) DependentExtensions.SetRepository<SyncRepository>(this.ColosseumInfo, repository);
        if ((object)this.Sync != null) DependentExtensions.SetRepository<SyncRepository>(this.Sync, repository);
    }
    #endregion
    /// <summary>
    /// Yields ColosseumInfo first under the key "ColosseumInfo", then each item of Sync in Sync's
    /// own order. For example, ColosseumInfo set and Sync holding two items gives three items. With
    /// both null the sequence is empty. As an iterator, it reads the properties only when
    /// enumerated, not when the getter is called.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
        get
        {
            if (((object)this.ColosseumInfo != null))
                yield return new SyncDifferenceItem("ColosseumInfo", this.ColosseumInfo);
            if (((object)this.Sync != null))
            {
                // Relies on SyncDifferences being usable as ISyncDifferenceResponse. The nested
                // items are passed up one by one without change.
                foreach (var el in ((ISyncDifferenceResponse)this.Sync).Items)
                    yield return el;
            }
        }
    }
}

public class CancelJobRequest : IRecordAccessor
{
    #region Properties
    public int Id
    {
        get;
        set;
    }

    public int Discriminator
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public CancelJobRequest()
    {
    }

    public CancelJobRequest(int id, int discriminator)
    {
        this.Id = id;
        this.Discriminator = discriminator;
    }

    public CancelJobRequest(CancelJobRequest x)
        : this(x.Id, x.Discriminator)
    {
    }

    #endregion
    #region Static Constructor
    static CancelJobRequest()
    {
        // Two int fields: id at index 0 and discriminator at index 1.
        TypeRepository.Register(typeof(CancelJobRequest), new ComplexTypeInfo(
            typeof(CancelJobRequest),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "discriminator", 1),
            },
            -1314537505, New, null));
    }

    private static CancelJobRequest New()
    {
        return new CancelJobRequest();
    }
    #endregion
    #region IRecordAccessor Implementation
    /// <summary>
    /// For example, index 1 returns the boxed Discriminator, while index 2 or -1 falls through to
    /// null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.Id;
        case 1:
            return this.Discriminator;
        default:
            break;
        }
        return null;
    }

    /// <summary>
    /// Both cases unbox, so a null or non-int value throws instead of being ignored. Only an
    /// unknown index is skipped quietly.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            this.Id = (int)value;
            break;
        case 1:
            this.Discriminator = (int)value;
            break;
        default:
            break;
        }
    }
    #endregion
}

/// <summary>
/// Response that carries only general sync differences. It forwards repositories to them and
/// exposes their items.
/// </summary>
public class CancelJobResponse : IRecordAccessor, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>, ISyncDifferenceResponse
{
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    #region Properties
    public SyncDifferences Sync
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public CancelJobResponse()
    {
    }

    public CancelJobResponse(Belsavio.DataModels.SyncDifferences sync)
    {
        // A null sync leaves Sync null. Items then yields nothing, and both SetRepository methods
        // only store the repository.
        if (sync != null) this.Sync = sync.DeepClone();
    }

    public CancelJobResponse(CancelJobResponse x)
        : this(x.Sync)
    {
    }

    #endregion
    #region Static Constructor
    static CancelJobResponse()
    {
        TypeRepository.Register(typeof(CancelJobResponse), new ComplexTypeInfo(
            typeof(CancelJobResponse),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0),
            },
            1938728920, New, null));
    }

    private static CancelJobResponse New()
    {
        return new CancelJobResponse();
    }
    #endregion
    #region IRecordAccessor Implementation
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.Sync;
        default:
            break;
        }
        return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            this.Sync = (Belsavio.DataModels.SyncDifferences)value;
            break;
        default:
            break;
        }
    }
    #endregion
    #region Implementation of IDependent
    /// <summary>
    /// The repository reaches Sync only if Sync is already assigned when this runs.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        _masters = repository;
        if ((object)this.Sync != null) DependentExtensions.SetRepository<MasterRepository>(this.Sync, repository);
    }

    void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        _inventories = repository;
        if ((object)this.Sync != null) DependentExtensions.SetRepository<SyncRepository>(this.Sync, repository);
    }
    #endregion
    /// <summary>
    /// Delegates entirely to Sync's items. This response adds no item of its own, unlike
    /// CancelColosseumTeleportResponse.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
        get
        {
            if (((object)this.Sync != null))
            {
                foreach (var el in ((ISyncDifferenceResponse)this.Sync).Items)
                    yield return el;
            }
        }
    }
}

public class ChangeEquipmentSuiteRequest : IRecordAccessor
{
    #region Properties
    public int ValiantId
    {
        get;
        set;
    }

    public int Suite
    {
        get;
        set;
    }

    #endregion
    #region Constructors
    public ChangeEquipmentSuiteRequest()
    {
    }

    /// <summary>
    /// Both values are stored as given, with no range or validity check on the id or suite number.
    /// </summary>
    public ChangeEquipmentSuiteRequest(int valiantId, int suite)
    {
        this.ValiantId = valiantId;
        this.Suite = suite;
    }

    public ChangeEquipmentSuiteRequest(ChangeEquipmentSuiteRequest x)
        : this(x.ValiantId, x.Suite)
    {
    }

    #endregion
    #region Static Constructor
    static ChangeEquipmentSuiteRequest()
    {
        // Registers valiant_id at index 0 and suite at index 1. The wire names use underscores
        // while the properties do not, so renaming a property does not change the registered name.
        TypeRepository.Register(typeof(ChangeEquipmentSuiteRequest), new ComplexTypeInfo(
            typeof(ChangeEquipmentSuiteRequest),
            new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "valiant_id", 0),
                new RecordFieldInfo(typeof(int), "suite", 1),
            },
            1361328911, New, null));
    }

    private static ChangeEquipmentSuiteRequest New()
    {
        return new ChangeEquipmentSuiteRequest();
    }
    #endregion
    #region IRecordAccessor Implementation
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
        case 0:
            return this.ValiantId;
        case 1:
            return this.Suite;
        default:
            break;
        }
        return null;
    }

    /// <summary>
    /// Index 0 sets ValiantId and index 1 sets Suite. Swapping these case labels without also
    /// changing the registration would load each value into the other property.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
        case 0:
            this.ValiantId = (int)value;
            break;
        case 1:
            this.Suite = (int)value;
            break;
        default:
            break;
        }
    }
    #endregion
}

}
