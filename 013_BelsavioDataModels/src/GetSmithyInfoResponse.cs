/*
 * Holds an array of SmithyInfo as a response record. Unlike the struct records, it is a class that
 * keeps the repositories it is given. When either IDependent SetRepository is called, the
 * repository is stored in a protected field and then passed on to the SmithyInfos array if one is
 * set. The static constructor registers the single smithy_infos field at index 0 with
 * TypeRepository for the index-based accessors.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public class GetSmithyInfoResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, 
    global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>
{
    /// <summary>
    /// Set only by the SyncRepository overload of SetRepository, and null until that is called.
    /// </summary>
    protected SyncRepository _inventories;
    /// <summary>
    /// Set only by the MasterRepository overload and read through the private MasterRepository
    /// property.
    /// </summary>
    protected MasterRepository _masters;
    public SmithyInfo[] SmithyInfos
    {
        get;
        set;
    }
    public GetSmithyInfoResponse() {}
    public GetSmithyInfoResponse(SmithyInfo[] smithyInfos)
    {
        this.SmithyInfos = smithyInfos;
    }

    static GetSmithyInfoResponse()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSmithyInfoResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSmithyInfoResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SmithyInfo[]), "smithy_infos", 0, false),
            },
            -1678058724,
            () => new GetSmithyInfoResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return SmithyInfos;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // Replacing the array keeps the stored repositories but does not pass them to the new
            // elements.
            case 0: SmithyInfos = (SmithyInfo[])value; break;
            default: break;
        }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
        switch (index)
        {
            default: break;
        }
    }

    void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        // The repository is stored before forwarding, so the field is set even when SmithyInfos is
        // null.
        _inventories = repository;
        if (SmithyInfos != null) SmithyInfos.SetRepository(repository);
    }
    private MasterRepository MasterRepository => _masters;
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        _masters = repository;
        if (SmithyInfos != null) SmithyInfos.SetRepository(repository);
    }
}
}
