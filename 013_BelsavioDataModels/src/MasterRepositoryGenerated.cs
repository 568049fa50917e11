/*
 * Defines the wire records for requests and responses about equipment and expedition master lists,
 * expedition status and field boss extra info. Each type's static constructor registers a field
 * schema with TypeRepository: field type, wire name, index and a factory that makes an empty
 * instance. A serializer can then build an instance from that factory and read or write fields by
 * index through IRecordAccessor and IRecordNumberAccessor, whose switch cases must use the same
 * indexes as the schema. Responses that implement IDependent pass a repository down to their
 * nested records, and the expedition status response also exposes its sync difference items.
 */
#pragma warning disable 1591,0108,0114,0162,0219,0414,0649,1570,1584,1658,1591
namespace Belsavio.DataModels
{
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Immutable;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Diagnostics.Contracts;


/// <summary>
/// Response holding one array of EquipmentRecipeMaster records, sent under the wire name "masters"
/// at index 0.
/// </summary>
public struct GetEquipmentRecipeMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public EquipmentRecipeMaster[] Masters { get; set; }
    public GetEquipmentRecipeMastersResponse(EquipmentRecipeMaster[] masters)
    {
        Masters = masters;
    }
    /// <summary>
    /// Registers the schema once, when the type is first used. The index in each RecordFieldInfo is
    /// the key that Get and Set switch on, so adding a field means adding a matching case to both.
    /// </summary>
    static GetEquipmentRecipeMastersResponse()
    {
        TypeRepository.Register(typeof(GetEquipmentRecipeMastersResponse), new ComplexTypeInfo(typeof(GetEquipmentRecipeMastersResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(EquipmentRecipeMaster[]), "masters", index: 0),
        }, -360256181, () => new GetEquipmentRecipeMastersResponse(), null));
    }
    /// <summary>
    /// Index 0 returns the array. Any other index returns null instead of throwing, so an unknown
    /// index cannot be told apart from a null array.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Masters;
        }

        return null;
    }

    /// <summary>
    /// This record has no numeric fields, so every index returns default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
        }
        return default(Number);
    }

    /// <summary>
    /// The value is cast straight to the array type, so a value of the wrong type throws
    /// InvalidCastException; an unknown index is ignored. Called through the interface, the struct
    /// is boxed, so the change lands only in that boxed copy, which the caller must keep.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: Masters = (EquipmentRecipeMaster[])value; break;
        }
    }

    /// <summary>
    /// Has no numeric fields, so this does nothing for any index.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }

    /// <summary>
    /// A null array is skipped. Otherwise the repository is handed to the array's SetRepository,
    /// which passes it on to the masters.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Masters != null) Masters.SetRepository(repository);
    }
}

/// <summary>
/// Request that carries only a GetMastersOption at index 0; it has nothing that needs a repository.
/// </summary>
public struct GetEquipmentSeriesMastersRequest : IRecordAccessor, IRecordNumberAccessor
{
    public GetMastersOption Option { get; set; }
    public GetEquipmentSeriesMastersRequest(GetMastersOption option)
    {
        Option = option;
    }
    /// <summary>
    /// Registers the single "option" field at index 0, which matches the only case in Get and Set.
    /// </summary>
    static GetEquipmentSeriesMastersRequest()
    {
        TypeRepository.Register(typeof(GetEquipmentSeriesMastersRequest), new ComplexTypeInfo(typeof(GetEquipmentSeriesMastersRequest), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(GetMastersOption), "option", index: 0),
        }, -125938172, () => new GetEquipmentSeriesMastersRequest(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Option;
        }

        return null;
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
        }
        return default(Number);
    }

    /// <summary>
    /// The value is unboxed to GetMastersOption, so a null or a value of another type throws.
    /// Through the interface this changes only the boxed copy.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: Option = (GetMastersOption)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}

/// <summary>
/// Same pattern as the recipe response, for EquipmentSeriesMaster records.
/// </summary>
public struct GetEquipmentSeriesMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public EquipmentSeriesMaster[] Masters { get; set; }
    public GetEquipmentSeriesMastersResponse(EquipmentSeriesMaster[] masters)
    {
        Masters = masters;
    }
    static GetEquipmentSeriesMastersResponse()
    {
        TypeRepository.Register(typeof(GetEquipmentSeriesMastersResponse), new ComplexTypeInfo(typeof(GetEquipmentSeriesMastersResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(EquipmentSeriesMaster[]), "masters", index: 0),
        }, 1751741547, () => new GetEquipmentSeriesMastersResponse(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Masters;
        }

        return null;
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
            case 0: Masters = (EquipmentSeriesMaster[])value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }

    /// <summary>
    /// Forwards the repository to the series masters only when the array is not null.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Masters != null) Masters.SetRepository(repository);
    }
}

/// <summary>
/// Option-only request for suite symbol masters; its accessors follow the same index 0 layout as
/// the other requests.
/// </summary>
public struct GetEquipmentSuiteSymbolMastersRequest : IRecordAccessor, IRecordNumberAccessor
{
    public GetMastersOption Option { get; set; }
    public GetEquipmentSuiteSymbolMastersRequest(GetMastersOption option)
    {
        Option = option;
    }
    static GetEquipmentSuiteSymbolMastersRequest()
    {
        TypeRepository.Register(typeof(GetEquipmentSuiteSymbolMastersRequest), new ComplexTypeInfo(typeof(GetEquipmentSuiteSymbolMastersRequest), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(GetMastersOption), "option", index: 0),
        }, 1739501651, () => new GetEquipmentSuiteSymbolMastersRequest(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Option;
        }

        return null;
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
            case 0: Option = (GetMastersOption)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}

/// <summary>
/// Unlike the other master responses, this one does not implement
/// IDependent&lt;MasterRepository&gt;, so no repository is passed to its masters from here.
/// </summary>
public struct GetEquipmentSuiteSymbolMastersResponse : IRecordAccessor, IRecordNumberAccessor
{
    public EquipmentSuiteSymbolMaster[] Masters { get; set; }
    public GetEquipmentSuiteSymbolMastersResponse(EquipmentSuiteSymbolMaster[] masters)
    {
        Masters = masters;
    }
    static GetEquipmentSuiteSymbolMastersResponse()
    {
        TypeRepository.Register(typeof(GetEquipmentSuiteSymbolMastersResponse), new ComplexTypeInfo(typeof(GetEquipmentSuiteSymbolMastersResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(EquipmentSuiteSymbolMaster[]), "masters", index: 0),
        }, -1457317933, () => new GetEquipmentSuiteSymbolMastersResponse(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Masters;
        }

        return null;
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
            // Casts the value to EquipmentSuiteSymbolMaster[]; an unknown index leaves Masters
            // unchanged.
            case 0: Masters = (EquipmentSuiteSymbolMaster[])value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}

/// <summary>
/// Option-only request for expedition area group masters.
/// </summary>
public struct GetExpeditionAreaGroupMastersRequest : IRecordAccessor, IRecordNumberAccessor
{
    public GetMastersOption Option { get; set; }
    public GetExpeditionAreaGroupMastersRequest(GetMastersOption option)
    {
        Option = option;
    }
    static GetExpeditionAreaGroupMastersRequest()
    {
        TypeRepository.Register(typeof(GetExpeditionAreaGroupMastersRequest), new ComplexTypeInfo(typeof(GetExpeditionAreaGroupMastersRequest), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(GetMastersOption), "option", index: 0),
        }, -806204908, () => new GetExpeditionAreaGroupMastersRequest(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Option;
        }

        return null;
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
            case 0: Option = (GetMastersOption)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}

/// <summary>
/// Response for expedition area group masters; SetRepository passes the repository to the array
/// when it is present.
/// </summary>
public struct GetExpeditionAreaGroupMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public ExpeditionAreaGroupMaster[] Masters { get; set; }
    public GetExpeditionAreaGroupMastersResponse(ExpeditionAreaGroupMaster[] masters)
    {
        Masters = masters;
    }
    static GetExpeditionAreaGroupMastersResponse()
    {
        TypeRepository.Register(typeof(GetExpeditionAreaGroupMastersResponse), new ComplexTypeInfo(typeof(GetExpeditionAreaGroupMastersResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(ExpeditionAreaGroupMaster[]), "masters", index: 0),
        }, 147323179, () => new GetExpeditionAreaGroupMastersResponse(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Masters;
        }

        return null;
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
            case 0: Masters = (ExpeditionAreaGroupMaster[])value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        // A null array is skipped, so a response with no masters is still valid.
        if (Masters != null) Masters.SetRepository(repository);
    }
}

/// <summary>
/// Option-only request for expedition destination masters.
/// </summary>
public struct GetExpeditionDestinationMastersRequest : IRecordAccessor, IRecordNumberAccessor
{
    public GetMastersOption Option { get; set; }
    public GetExpeditionDestinationMastersRequest(GetMastersOption option)
    {
        Option = option;
    }
    static GetExpeditionDestinationMastersRequest()
    {
        TypeRepository.Register(typeof(GetExpeditionDestinationMastersRequest), new ComplexTypeInfo(typeof(GetExpeditionDestinationMastersRequest), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(GetMastersOption), "option", index: 0),
        }, -1270572272, () => new GetExpeditionDestinationMastersRequest(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Option;
        }

        return null;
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
            case 0: Option = (GetMastersOption)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}

/// <summary>
/// Response for expedition destination masters, with the same null-guarded repository forwarding.
/// </summary>
public struct GetExpeditionDestinationMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
{
    public ExpeditionDestinationMaster[] Masters { get; set; }
    public GetExpeditionDestinationMastersResponse(ExpeditionDestinationMaster[] masters)
    {
        Masters = masters;
    }
    static GetExpeditionDestinationMastersResponse()
    {
        TypeRepository.Register(typeof(GetExpeditionDestinationMastersResponse), new ComplexTypeInfo(typeof(GetExpeditionDestinationMastersResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(ExpeditionDestinationMaster[]), "masters", index: 0),
        }, 503953355, () => new GetExpeditionDestinationMastersResponse(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Masters;
        }

        return null;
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
            case 0: Masters = (ExpeditionDestinationMaster[])value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Masters != null) Masters.SetRepository(repository);
    }
}

/// <summary>
/// Status response with three fields: the current expedition result, the optional last destination
/// id, and a sync difference block. It accepts either repository type and reports its sync items
/// through ISyncDifferenceResponse.
/// </summary>
public struct GetExpeditionStatusResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
{
    /// <summary>進行中の遠征</summary>
    public ExpeditionResult Result { get; set; }
    /// <summary>最後に出撃した遠征先</summary>
    public int? LastExpeditionDestinationId { get; set; }
    /// <summary>差分同期</summary>
    public SyncDifferences Sync { get; set; }
    public GetExpeditionStatusResponse(ExpeditionResult result, int? lastExpeditionDestinationId, SyncDifferences sync)
    {
        Result = result;
        LastExpeditionDestinationId = lastExpeditionDestinationId;
        Sync = sync;
    }
    static GetExpeditionStatusResponse()
    {
        // Only index 1 is marked nullable, to match its int? property; the other two fields are
        // reference types.
        TypeRepository.Register(typeof(GetExpeditionStatusResponse), new ComplexTypeInfo(typeof(GetExpeditionStatusResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(ExpeditionResult), "result", index: 0),
            new RecordFieldInfo(typeof(int?), "last_expedition_destination_id", index: 1, nullable: true),
            new RecordFieldInfo(typeof(SyncDifferences), "sync", index: 2),
        }, 663577899, () => new GetExpeditionStatusResponse(), null));
    }
    /// <summary>
    /// Index 1 returns the int? boxed, so a missing id comes back as null and a present id as a
    /// boxed int.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Result;
            case 1: return LastExpeditionDestinationId;
            case 2: return Sync;
        }

        return null;
    }

    /// <summary>
    /// Index 1 is the only numeric field. The int? is turned into a Number by a conversion Number
    /// defines. Indexes 0 and 2 fall through to default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 1: return LastExpeditionDestinationId;
        }
        return default(Number);
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: Result = (ExpeditionResult)value; break;
            // Unboxing to int? accepts null, giving no id, or a boxed int, for example 5 becomes
            // 5. Any other boxed type throws.
            case 1: LastExpeditionDestinationId = (int?)value; break;
            case 2: Sync = (SyncDifferences)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            // Uses an explicit conversion from Number to int?, which Number must provide; other
            // indexes are ignored.
            case 1: LastExpeditionDestinationId = (int?)value; break;
        }
    }

    /// <summary>
    /// Result and Sync each get the repository if they are not null. The SetRepository overload
    /// that runs is chosen by the argument's type, here SyncRepository.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        if (Result != null) Result.SetRepository(repository);
        if (Sync != null) Sync.SetRepository(repository);
    }

    /// <summary>
    /// Same null checks as the SyncRepository version, but this passes a MasterRepository, so the
    /// MasterRepository overloads are called.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Result != null) Result.SetRepository(repository);
        if (Sync != null) Sync.SetRepository(repository);
    }

    /// <summary>
    /// Lazy iterator: nothing runs until the sequence is enumerated. In a struct, the iterator
    /// works on a copy of the struct taken when Items is read, so later changes to Sync on the
    /// original are not seen. With a null Sync the sequence is empty.
    /// </summary>
    IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
    {
        get
        {
            if (Sync != null)
            {
                // Sync is cast to the interface so that GetSyncDifferenceItems is reached; each of
                // its items is passed through unchanged.
                foreach (var item in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                {
                    yield return item;
                }
            }
            yield break;
        }
    }
}

/// <summary>
/// Request class holding one int id. The public parameterless constructor is what the registered
/// factory calls.
/// </summary>
public class GetFieldBossAdditionalInfoRequest : IRecordAccessor, IRecordNumberAccessor
{
    public int Id { get; set; }
    public GetFieldBossAdditionalInfoRequest()
    {
    }
    public GetFieldBossAdditionalInfoRequest(int id)
    {
        Id = id;
    }
    static GetFieldBossAdditionalInfoRequest()
    {
        // Registers "id" at index 0, the index used by all four accessors.
        TypeRepository.Register(typeof(GetFieldBossAdditionalInfoRequest), new ComplexTypeInfo(typeof(GetFieldBossAdditionalInfoRequest), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(int), "id", index: 0, nullable: true),
        }, -171813192, () => new GetFieldBossAdditionalInfoRequest(), null));
    }
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Returns the id as a boxed int; any other index returns null.
            case 0: return Id;
        }

        return null;
    }

    /// <summary>
    /// Index 0 is numeric, so the int id becomes a Number here; other indexes give default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return Id;
        }
        return default(Number);
    }

    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            // Unboxes directly to int, so a null value or a boxed value of another type throws
            // instead of being converted.
            case 0: Id = (int)value; break;
        }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            // Depends on Number having an explicit conversion to int; other indexes are ignored.
            case 0: Id = (int)value; break;
        }
    }
}

/// <summary>
/// Response class with three nested records at indexes 0 to 2. It has no numeric fields and no
/// repository dependency.
/// </summary>
public class GetFieldBossAdditionalInfoResponse : IRecordAccessor, IRecordNumberAccessor
{
    public FieldBossComboBonus ComboBonus { get; set; }
    public FieldBossSummonInfo SummonInfo { get; set; }
    public FieldBossTimeAttackInfo TimeAttackInfo { get; set; }
    public GetFieldBossAdditionalInfoResponse()
    {
    }
    /// <summary>
    /// Stores the three parts as given; nulls are allowed, since nothing here checks them.
    /// </summary>
    public GetFieldBossAdditionalInfoResponse(FieldBossComboBonus comboBonus, FieldBossSummonInfo summonInfo, FieldBossTimeAttackInfo timeAttackInfo)
    {
        ComboBonus = comboBonus;
        SummonInfo = summonInfo;
        TimeAttackInfo = timeAttackInfo;
    }
    static GetFieldBossAdditionalInfoResponse()
    {
        TypeRepository.Register(typeof(GetFieldBossAdditionalInfoResponse), new ComplexTypeInfo(typeof(GetFieldBossAdditionalInfoResponse), new RecordFieldInfo[]
        {
            new RecordFieldInfo(typeof(FieldBossComboBonus), "combo_bonus", index: 0),
            new RecordFieldInfo(typeof(FieldBossSummonInfo), "summon_info", index: 1),
            new RecordFieldInfo(typeof(FieldBossTimeAttackInfo), "time_attack_info", index: 2),
        }, 921695928, () => new GetFieldBossAdditionalInfoResponse(), null));
    }
    /// <summary>
    /// Index order 0, 1, 2 follows the registration order: combo bonus, summon info, time attack
    /// info. Other indexes return null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return ComboBonus;
            case 1: return SummonInfo;
            case 2: return TimeAttackInfo;
        }

        return null;
    }

    /// <summary>
    /// No numeric fields, so every index returns default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
        }
        return default(Number);
    }

    /// <summary>
    /// Each case casts to the field's record type. Because this is a class, the change applies to
    /// the instance itself and not to a copy.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0: ComboBonus = (FieldBossComboBonus)value; break;
            case 1: SummonInfo = (FieldBossSummonInfo)value; break;
            case 2: TimeAttackInfo = (FieldBossTimeAttackInfo)value; break;
        }
    }

    /// <summary>
    /// No numeric fields, so this does nothing for any index.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
        }
    }
}
}
