/*
 * Defines the request and response records for one call: the request carries a single integer id,
 * and the response carries a single SerialCodeCampaignDetail. Each struct registers its field
 * table with TypeRepository from its static constructor. The explicit IRecordAccessor and
 * IRecordNumberAccessor members read and write fields by the zero-based index listed in that
 * table, so generic code can move data in and out without naming the properties. Only the
 * request's id field is reachable through the Number accessors.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSerialCodeCampaignDetailRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public System.Int32 Id
    {
        get;
        set;
    }
    public GetSerialCodeCampaignDetailRequest(System.Int32 id)
    {
        this.Id = id;
    }

    static GetSerialCodeCampaignDetailRequest()
    {
        // Registers the single field under index 0, which must stay in step with the case labels
        // in the switches below. The fourth RecordFieldInfo argument is true here, and index 0 is
        // also the index GetNumber and SetNumber handle for this type.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSerialCodeCampaignDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSerialCodeCampaignDetailRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32), "id", 0, true),
            },
            -1556031494,
            () => new GetSerialCodeCampaignDetailRequest(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Boxes Id as an Int32; any index other than 0 yields null rather than throwing.
            case 0: return Id;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0: return Id;
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    /// <summary>
    /// Because this is a struct, calling Set through an interface cast works on a boxed copy, so
    /// the change is visible only through that same boxed reference and not through the variable it
    /// was cast from.
    /// </summary>
    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // Unboxing needs a boxed Int32 exactly: a null value throws, and so does a boxed value
            // of another type such as Int64.
            case 0: Id = (System.Int32)value; break;
            default: break;
        }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
        switch (index)
        {
            case 0: Id = (System.Int32)value; break;
            default: break;
        }
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSerialCodeCampaignDetailResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public SerialCodeCampaignDetail Detail
    {
        get;
        set;
    }
    public GetSerialCodeCampaignDetailResponse(SerialCodeCampaignDetail detail)
    {
        this.Detail = detail;
    }

    static GetSerialCodeCampaignDetailResponse()
    {
        // The response's field is registered with false as its fourth argument, and
        // correspondingly neither GetNumber nor SetNumber below handles any index.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSerialCodeCampaignDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSerialCodeCampaignDetailResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SerialCodeCampaignDetail), "detail", 0, false),
            },
            1353539572,
            () => new GetSerialCodeCampaignDetailResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Detail;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            // With no numeric fields, every index returns the default Number.
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            case 0: Detail = (SerialCodeCampaignDetail)value; break;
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
}
