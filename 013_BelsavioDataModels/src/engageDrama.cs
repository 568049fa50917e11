/*
 * Decides when story dramas start. Each Drama carries DramaTrigger records, and DramaExtensions
 * scans a set of dramas for triggers that equal a requested trigger and whose conditions match.
 * DramaTrigger is an abstract base whose Discriminator names the concrete subclass. Equals
 * compares discriminators first and then hands over to the subclass's own field comparison, and
 * New builds an empty instance from a discriminator. Each class registers its field names and
 * indices with TypeRepository in its static constructor, and the explicit accessor members read
 * and write fields by those same indices. SetRepository passes the MasterRepository down to the
 * conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public static class DramaExtensions
  {
    /// <summary>
    /// Returns the first result of the lazy search, or the default value when no drama matches.
    /// </summary>
    public static Drama GetTriggeredDrama(this IEnumerable<Drama> dramas, DramaTrigger trigger, IDramaTriggerConditionProvider conditionProvider)
    {
      return dramas.GetTriggeredDramas(trigger, conditionProvider).FirstOrDefault();
    }

    /// <summary>
    /// A null trigger lets every trigger of every drama be tested against the conditions. A drama
    /// is yielded once for each matching trigger, so a drama with two matching triggers appears
    /// twice. The search runs lazily as the result is enumerated.
    /// </summary>
    public static IEnumerable<Drama> GetTriggeredDramas(this IEnumerable<Drama> dramas, DramaTrigger trigger, IDramaTriggerConditionProvider conditionProvider)
    {
      foreach (var drama in dramas)
      {
        foreach (var t in drama.Triggers)
        {
          if (trigger != null)
          {
            // The stored trigger is the receiver of the comparison. Equality ignores Conditions,
            // which Matches judges separately.
            if (!t.Equals(trigger))
              continue;
          }

          if (t.Matches(conditionProvider))
            yield return drama;
        }
      }
    }
  }

  public abstract class DramaTrigger : IEquatable<DramaTrigger>, IRecordAccessor, IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository>
  {
    /// <summary>
    /// SetRepository fills this field; the subclasses also write it directly in their own
    /// SetRepository.
    /// </summary>
    protected MasterRepository _masters;

    /// <summary>
    /// other must not be null, because its Discriminator is read directly. The casts below rely on
    /// matching discriminators meaning matching subclasses.
    /// </summary>
    public bool Equals(DramaTrigger other)
    {
      if (Discriminator != other.Discriminator)
        return false;

      switch (Discriminator)
      {
        // Any two Instantly triggers are equal; no field is compared.
        case DramaTriggerType.Instantly:
          return true;
        case DramaTriggerType.InScene:
          return ((DramaTriggerInScene)this).Equals((DramaTriggerInScene)other);
        case DramaTriggerType.DialogOpened:
          return ((DramaTriggerDialogOpened)this).Equals((DramaTriggerDialogOpened)other);
        case DramaTriggerType.JobStarted:
          return ((DramaTriggerJobStarted)this).Equals((DramaTriggerJobStarted)other);
        case DramaTriggerType.JobFinished:
          return ((DramaTriggerJobFinished)this).Equals((DramaTriggerJobFinished)other);
        case DramaTriggerType.OnTapHelp:
          // This is already true after the discriminator check, so OnTapHelp triggers always equal
          // each other.
          return other.Discriminator == DramaTriggerType.OnTapHelp;
        case DramaTriggerType.ValiantFriendshipPointStoryShowing:
          return ((DramaTriggerValiantFriendshipPointStoryShowing)this).Equals((DramaTriggerValiantFriendshipPointStoryShowing)other);
      }

      // A discriminator without a case compares unequal, even to itself.
      return false;
    }

    public virtual DramaTriggerType Discriminator
    {
      get { return default(DramaTriggerType); }
    }

    /// <summary>
    /// May be null; SetRepository skips forwarding in that case.
    /// </summary>
    public DramaTriggerCondition[] Conditions { get; set; }

    public DramaTrigger()
    {
    }

    public DramaTrigger(DramaTriggerCondition[] conditions)
    {
      Conditions = conditions;
    }

    /// <summary>
    /// Instantly and any unknown discriminator both give DramaTriggerInstantly.
    /// </summary>
    public static DramaTrigger New(DramaTriggerType disc)
    {
      switch (disc)
      {
        case DramaTriggerType.InScene:
          return new DramaTriggerInScene();
        case DramaTriggerType.DialogOpened:
          return new DramaTriggerDialogOpened();
        case DramaTriggerType.JobStarted:
          return new DramaTriggerJobStarted();
        case DramaTriggerType.JobFinished:
          return new DramaTriggerJobFinished();
        case DramaTriggerType.OnTapHelp:
          return new DramaTriggerOnTapHelp();
        case DramaTriggerType.ValiantFriendshipPointStoryShowing:
          return new DramaTriggerValiantFriendshipPointStoryShowing();
        case DramaTriggerType.Instantly:
        default:
          return new DramaTriggerInstantly();
      }
    }

    static DramaTrigger()
    {
      // The registration lists record fields by name and index, plus the seven concrete
      // subclasses. Each field's index is the same number used in Get and Set, so a new field must
      // be added in both places with matching indices.
      TypeRepository.Register(typeof(DramaTrigger), new MergedBaseTypeInfo(
        typeof(DramaTrigger),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
        },
        290720665,
        new Type[]
        {
          typeof(DramaTriggerInstantly),
          typeof(DramaTriggerInScene),
          typeof(DramaTriggerDialogOpened),
          typeof(DramaTriggerJobStarted),
          typeof(DramaTriggerJobFinished),
          typeof(DramaTriggerOnTapHelp),
          typeof(DramaTriggerValiantFriendshipPointStoryShowing),
        },
        null));
    }

    /// <summary>
    /// Unknown indices read as null instead of throwing.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0:
          return Conditions;
        default:
          return null;
      }
    }

    /// <summary>
    /// The base has no numeric fields, so every index gives the default Number.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      return default(Number);
    }

    /// <summary>
    /// The cast is unchecked, so a value of the wrong type throws InvalidCastException; unknown
    /// indices are ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0:
          Conditions = (DramaTriggerCondition[])value;
          break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    }

    /// <summary>
    /// Returns null until SetRepository has been called.
    /// </summary>
    protected MasterRepository MasterRepository
    {
      get { return _masters; }
    }

    /// <summary>
    /// A null Conditions array is skipped rather than failing.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Conditions != null)
        DependentExtensions.SetRepository(Conditions, repository);
    }
  }

  public class DramaTriggerInScene : DramaTrigger, IEquatable<DramaTriggerInScene>, IRecordAccessor, IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository>
  {
    public bool Equals(DramaTriggerInScene other)
    {
      // String == compares ordinally, and two null scene names count as equal.
      return SceneName == other.SceneName;
    }

    public override DramaTriggerType Discriminator
    {
      get { return DramaTriggerType.InScene; }
    }

    public string SceneName { get; set; }

    public DramaTriggerInScene()
    {
    }

    public DramaTriggerInScene(DramaTriggerCondition[] conditions, string sceneName)
    {
      Conditions = conditions;
      SceneName = sceneName;
    }

    static DramaTriggerInScene()
    {
      // Field indices 0 and 1 must match the cases in Get and Set below; the lambda gives the
      // repository new empty instances.
      TypeRepository.Register(typeof(DramaTriggerInScene), new MergedChildTypeInfo(
        typeof(DramaTriggerInScene),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
          new RecordFieldInfo(typeof(string), "scene_name", 1, false),
        },
        1247453640,
        () => new DramaTriggerInScene(),
        2,
        null));
    }

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0:
          return Conditions;
        case 1:
          return SceneName;
        default:
          return null;
      }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
      return default(Number);
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0:
          Conditions = (DramaTriggerCondition[])value;
          break;
        case 1:
          SceneName = (string)value;
          break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    }

    /// <summary>
    /// Each subclass declares the interface again, so this explicit implementation, not the base
    /// one, runs when SetRepository is called through the interface; it repeats the base's steps.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Conditions != null)
        DependentExtensions.SetRepository(Conditions, repository);
    }
  }

  public class DramaTriggerDialogOpened : DramaTrigger, IEquatable<DramaTriggerDialogOpened>, IRecordAccessor, IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository>
  {
    public bool Equals(DramaTriggerDialogOpened other)
    {
      // DialogName must match exactly, while Value acts as a wildcard when either side lacks it.
      // The sufficiency check calls IsMatch on the receiver's value with the other trigger's
      // value.
      return
        DialogName == other.DialogName &&
        IsMatchValue(Value, other.Value) &&
        IsSufficiencyResource.IsMatch(other.IsSufficiencyResource);
    }

    /// <summary>
    /// Null on either side counts as a match: (5, null) and (null, 7) give true, (5, 5) gives true
    /// and (5, 7) gives false.
    /// </summary>
    private static bool IsMatchValue(int? a, int? b)
    {
      if (a.HasValue && b.HasValue)
        return a == b;

      return true;
    }

    public override DramaTriggerType Discriminator
    {
      get { return DramaTriggerType.DialogOpened; }
    }

    public string DialogName { get; set; }

    public int? Value { get; set; }

    public SufficiencyCondition? IsSufficiencyResource { get; set; }

    public DramaTriggerDialogOpened()
    {
    }

    public DramaTriggerDialogOpened(DramaTriggerCondition[] conditions, string dialogName, int? value, SufficiencyCondition? isSufficiencyResource)
    {
      Conditions = conditions;
      DialogName = dialogName;
      Value = value;
      IsSufficiencyResource = isSufficiencyResource;
    }

    static DramaTriggerDialogOpened()
    {
      // Only value and is_sufficiency_resource carry true as their last flag, and they are exactly
      // the indices that GetNumber and SetNumber handle.
      TypeRepository.Register(typeof(DramaTriggerDialogOpened), new MergedChildTypeInfo(
        typeof(DramaTriggerDialogOpened),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
          new RecordFieldInfo(typeof(string), "dialog_name", 1, false),
          new RecordFieldInfo(typeof(int?), "value", 2, true),
          new RecordFieldInfo(typeof(SufficiencyCondition?), "is_sufficiency_resource", 3, true),
        },
        623531161,
        () => new DramaTriggerDialogOpened(),
        3,
        null));
    }

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0:
          return Conditions;
        case 1:
          return DialogName;
        case 2:
          return Value;
        case 3:
          return IsSufficiencyResource;
        default:
          return null;
      }
    }

    /// <summary>
    /// The enum is exposed through its int value, and null stays null.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 2:
          return (Number)Value;
        case 3:
          return (Number)(IsSufficiencyResource.HasValue ? (int)IsSufficiencyResource.Value : (int?)null);
        default:
          return default(Number);
      }
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0:
          Conditions = (DramaTriggerCondition[])value;
          break;
        case 1:
          DialogName = (string)value;
          break;
        case 2:
          // Unboxing null to int? gives null, so an absent value clears the field.
          Value = (int?)value;
          break;
        case 3:
          IsSufficiencyResource = (SufficiencyCondition?)value;
          break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 2:
          Value = (int?)value;
          break;
        case 3:
          var number = (int?)value;
          // A null number clears the condition; otherwise the int is cast back to the enum without
          // a range check.
          IsSufficiencyResource = number.HasValue ? (SufficiencyCondition)number.Value : (SufficiencyCondition?)null;
          break;
      }
    }

    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Conditions != null)
        DependentExtensions.SetRepository(Conditions, repository);
    }
  }

  public class DramaTriggerJobStarted : DramaTrigger, IEquatable<DramaTriggerJobStarted>, IRecordAccessor, IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository>
  {
    /// <summary>
    /// Unlike the dialog trigger, lifted == lets null match only null, so a trigger with MarchType
    /// null differs from one with MarchType set.
    /// </summary>
    public bool Equals(DramaTriggerJobStarted other)
    {
      return
        JobType == other.JobType &&
        MarchType == other.MarchType &&
        Value == other.Value;
    }

    public override DramaTriggerType Discriminator
    {
      get { return DramaTriggerType.JobStarted; }
    }

    public int JobType { get; set; }

    public MarchType? MarchType { get; set; }

    public int? Value { get; set; }

    public DramaTriggerJobStarted()
    {
    }

    public DramaTriggerJobStarted(DramaTriggerCondition[] conditions, int jobType, MarchType? marchType, int? value)
    {
      Conditions = conditions;
      JobType = jobType;
      MarchType = marchType;
      Value = value;
    }

    static DramaTriggerJobStarted()
    {
      // job_type is flagged true along with march_type and value, matching indices 1 to 3, which
      // the number accessors handle.
      TypeRepository.Register(typeof(DramaTriggerJobStarted), new MergedChildTypeInfo(
        typeof(DramaTriggerJobStarted),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
          new RecordFieldInfo(typeof(int), "job_type", 1, true),
          new RecordFieldInfo(typeof(MarchType?), "march_type", 2, true),
          new RecordFieldInfo(typeof(int?), "value", 3, true),
        },
        286335946,
        () => new DramaTriggerJobStarted(),
        4,
        null));
    }

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0:
          return Conditions;
        case 1:
          return JobType;
        case 2:
          return this.MarchType;
        case 3:
          return Value;
        default:
          return null;
      }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 1:
          return (Number)JobType;
        case 2:
          return (Number)(this.MarchType.HasValue ? (int)this.MarchType.Value : (int?)null);
        case 3:
          return (Number)Value;
        default:
          return default(Number);
      }
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0:
          Conditions = (DramaTriggerCondition[])value;
          break;
        case 1:
          // Unboxing needs a boxed int; null or any other type throws.
          JobType = (int)value;
          break;
        case 2:
          this.MarchType = (MarchType?)value;
          break;
        case 3:
          Value = (int?)value;
          break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 1:
          JobType = (int)value;
          break;
        case 2:
          var number = (int?)value;
          // A null number clears MarchType; otherwise the int is cast to the enum unchecked.
          this.MarchType = number.HasValue ? (MarchType)number.Value : (MarchType?)null;
          break;
        case 3:
          Value = (int?)value;
          break;
      }
    }

    /// <summary>
    /// This repeats the same forwarding as the other subclasses.
    /// </summary>
    void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Conditions != null)
        DependentExtensions.SetRepository(Conditions, repository);
    }
  }
}
