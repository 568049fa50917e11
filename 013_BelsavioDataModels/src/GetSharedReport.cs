/*
 * Pairs a request keyed by a ChatId with a response holding a Report. Both structs register one
 * field at index 0 with TypeRepository and expose it through the index-based Get and Set. Neither
 * registers a numeric field, so their Number accessors do nothing. The response also implements
 * IDependent for SyncRepository and MasterRepository and passes whichever repository it receives
 * on to its Report, so the nested object can be wired after the record is built.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetSharedReportRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public ChatId ChatId
    {
        get;
        set;
    }
    public GetSharedReportRequest(ChatId chatId)
    {
        this.ChatId = chatId;
    }

    static GetSharedReportRequest()
    {
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSharedReportRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSharedReportRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(ChatId), "chat_id", 0, false),
            },
            196389182,
            () => new GetSharedReportRequest(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            // Returns the ChatId boxed as object; unknown indexes yield null.
            case 0: return ChatId;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            // With no numeric fields registered, every index falls through to the default Number.
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            // An object of a type other than ChatId throws InvalidCastException here.
            case 0: ChatId = (ChatId)value; break;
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
public struct GetSharedReportResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, 
    global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>
{
    public Report Report
    {
        get;
        set;
    }
    public GetSharedReportResponse(Report report)
    {
        this.Report = report;
    }

    static GetSharedReportResponse()
    {
        // The single report field sits at index 0 and is flagged false, matching the empty Number
        // accessors below.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSharedReportResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetSharedReportResponse),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Report), "report", 0, false),
            },
            -411678102,
            () => new GetSharedReportResponse(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return Report;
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
            // Replaces the Report without forwarding any repository, so call SetRepository again
            // afterwards if the new Report needs one.
            case 0: Report = (Report)value; break;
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
    /// Forwards the repository only when Report is set; a null Report is skipped, so this call does
    /// not fail on a response without one. The Report is passed as object to the generic
    /// DependentExtensions helper, which decides how the repository is applied.
    /// </summary>
    void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        if (Report != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>((object)Report, repository);
    }

    /// <summary>
    /// Does the same forwarding as the SyncRepository overload. The two calls are independent, so a
    /// Report receives both repositories only if both are called.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        if (Report != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>((object)Report, repository);
    }
}
}
