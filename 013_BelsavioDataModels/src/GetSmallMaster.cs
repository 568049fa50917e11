/*
 * Defines the request and response records for fetching SmallMaster entries, in the same shape as
 * the other master fetches: a GetMastersOption goes in and an array of masters comes back. Each
 * struct registers a single field at index 0 with TypeRepository, reads and writes it through the
 * object accessors, and exposes nothing through the Number accessors. The response forwards a
 * MasterRepository to its masters array when the array is set.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSmallMastersRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public GetMastersOption Option
    {
        get;
        set;
    }
    public GetSmallMastersRequest(GetMastersOption option)
    {
        this.Option = option;
    }

    static GetSmallMastersRequest()
    {
        // The registered index 0 matches the case labels in Get and Set. The field is flagged
        // false, consistent with GetNumber and SetNumber handling no index.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSmallMastersRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSmallMastersRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            },
            1128233766,
            () => new GetSmallMastersRequest(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Option;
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

    /// <summary>
    /// As this is a struct, Set through the interface updates a boxed copy, not the local variable
    /// the caller cast from, so read the result from the same boxed reference.
    /// </summary>
    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // An object of any other type throws InvalidCastException.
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
public struct GetSmallMastersResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, 
    global::GeneratedCommon.IDependent<MasterRepository>
{
    public SmallMaster[] Masters
    {
        get;
        set;
    }
    public GetSmallMastersResponse(SmallMaster[] masters)
    {
        this.Masters = masters;
    }

    static GetSmallMastersResponse()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSmallMastersResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSmallMastersResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SmallMaster[]), "masters", 0, false),
            },
            -215426229,
            () => new GetSmallMastersResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Returns the stored array reference itself rather than a copy.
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
            // Replacing the array does not pass on any repository, so call SetRepository again if
            // the new masters need one.
            case 0: Masters = (SmallMaster[])value; break;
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

    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        // Skips a null array; otherwise the array-level SetRepository extension receives the
        // repository.
        if (Masters != null) Masters.SetRepository(repository);
    }
}
}
