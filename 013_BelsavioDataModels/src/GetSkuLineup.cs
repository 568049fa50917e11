/*
 * Defines an options class and the request and response records for a SKU lineup query.
 * GetSkuLineupOption holds an array of SKU group ids and a flag. Because it is a class, a
 * GetSkuLineupRequest struct that carries it shares the same option object when the struct is
 * copied. Each type registers its fields with TypeRepository from its static constructor and
 * exposes them by index through the object and Number accessors; only the boolean flag is numeric.
 * The response passes either repository type on to its array of SkuLineupItem.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public class GetSkuLineupOption : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public System.Int32[] SkuGroupIds
    {
        get;
        set;
    }
    public System.Boolean IgnoreSalesPeriod
    {
        get;
        set;
    }
    /// <summary>
    /// The parameterless constructor leaves SkuGroupIds null and IgnoreSalesPeriod false, and the
    /// registered factory uses it to create blank instances.
    /// </summary>
    public GetSkuLineupOption() {}
    public GetSkuLineupOption(System.Int32[] skuGroupIds, System.Boolean ignoreSalesPeriod)
    {
        this.SkuGroupIds = skuGroupIds;
        this.IgnoreSalesPeriod = ignoreSalesPeriod;
    }

    static GetSkuLineupOption()
    {
        // Registers two fields: sku_group_ids at 0 and ignore_sales_period at 1. Only index 1 is
        // flagged true, and only index 1 is handled by GetNumber and SetNumber.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSkuLineupOption), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSkuLineupOption),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32[]), "sku_group_ids", 0, false),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Boolean), "ignore_sales_period", 1, true),
            },
            -1108329560,
            () => new GetSkuLineupOption(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return SkuGroupIds;
            // The Boolean is boxed, so a true flag comes back as a boxed true, and an index past 1
            // gives null.
            case 1: return IgnoreSalesPeriod;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            // Relies on an implicit conversion from Boolean to Number. Index 0, the id array, has
            // no numeric form and gets the default Number.
            case 1: return IgnoreSalesPeriod;
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // Stores the caller's array reference, not a copy.
            case 0: SkuGroupIds = (System.Int32[])value; break;
            // A null value throws here, since it must unbox to a non-nullable Boolean.
            case 1: IgnoreSalesPeriod = (System.Boolean)value; break;
            default: break;
        }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
        switch (index)
        {
            // Converts back with the explicit Number-to-Boolean conversion; how a number other
            // than a boolean maps is decided by Number.
            case 1: IgnoreSalesPeriod = (System.Boolean)value; break;
            default: break;
        }
    }
}
}
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSkuLineupRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public GetSkuLineupOption Option
    {
        get;
        set;
    }
    public GetSkuLineupRequest(GetSkuLineupOption option)
    {
        // The request keeps a reference to the option object, so later changes to that object show
        // through the request.
        this.Option = option;
    }

    static GetSkuLineupRequest()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSkuLineupRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSkuLineupRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetSkuLineupOption), "option", 0, false),
            },
            -1422558859,
            () => new GetSkuLineupRequest(),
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
            // There are no numeric fields, so each index returns the default Number.
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // Accepts a GetSkuLineupOption or null; any other type throws InvalidCastException.
            case 0: Option = (GetSkuLineupOption)value; break;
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
public struct GetSkuLineupResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, 
    global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>
{
    public SkuLineupItem[] Items
    {
        get;
        set;
    }
    public GetSkuLineupResponse(SkuLineupItem[] items)
    {
        this.Items = items;
    }

    static GetSkuLineupResponse()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSkuLineupResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSkuLineupResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SkuLineupItem[]), "items", 0, false),
            },
            -722091072,
            () => new GetSkuLineupResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Items;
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
            case 0: Items = (SkuLineupItem[])value; break;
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
    /// Passes the SyncRepository to the items array when one is present; a null Items is skipped.
    /// </summary>
    void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        if (Items != null) Items.SetRepository(repository);
    }

    /// <summary>
    /// Does the same for MasterRepository. The two calls are independent, so the items get each
    /// repository only from its own call.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Items != null) Items.SetRepository(repository);
    }
}
}
