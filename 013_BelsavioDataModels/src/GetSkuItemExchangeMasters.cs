/*
 * Defines the request and response records for fetching SkuItemExchangeMaster entries: the request
 * carries a GetMastersOption and the response an array of masters. Each registers its one field at
 * index 0 with TypeRepository and maps that index in the object-based Get and Set, while the
 * Number accessors handle no index. The response implements IDependent<MasterRepository> and hands
 * the repository to the whole masters array in one call.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSkuItemExchangeMastersRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public GetMastersOption Option
    {
        get;
        set;
    }
    public GetSkuItemExchangeMastersRequest(GetMastersOption option)
    {
        this.Option = option;
    }

    static GetSkuItemExchangeMastersRequest()
    {
        // Index 0 in this table is the same index the switches below use. Adding a field means
        // adding it here and to both Get and Set with a matching number.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSkuItemExchangeMastersRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSkuItemExchangeMastersRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            },
            -395793638,
            () => new GetSkuItemExchangeMastersRequest(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Option is returned boxed; unknown indexes give null instead of throwing.
            case 0: return Option;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            // No field is registered as numeric, so every index returns the default Number.
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            case 0: Option = (GetMastersOption)value; break;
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
}

[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSkuItemExchangeMastersResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, 
    global::GeneratedCommon.IDependent<MasterRepository>
{
    public SkuItemExchangeMaster[] Masters
    {
        get;
        set;
    }
    public GetSkuItemExchangeMastersResponse(SkuItemExchangeMaster[] masters)
    {
        this.Masters = masters;
    }

    static GetSkuItemExchangeMastersResponse()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSkuItemExchangeMastersResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSkuItemExchangeMastersResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SkuItemExchangeMaster[]), "masters", 0, false),
            },
            -1228471317,
            () => new GetSkuItemExchangeMastersResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Returns the array reference itself, so changes a caller makes to its elements are
            // seen by this record.
            case 0: return Masters;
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
            // Stores the array reference as given: null clears it, and a value of another type
            // throws InvalidCastException.
            case 0: Masters = (SkuItemExchangeMaster[])value; break;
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

    /// <summary>
    /// A null Masters array is skipped; otherwise the array-level SetRepository extension receives
    /// the repository. An empty array is still passed on.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Masters != null) Masters.SetRepository(repository);
    }
}
}
