/*
 * Holds the state of a drifting field boss over a time span: the boss, a user outline, an alliance
 * outline, and start and end dates. The static constructor registers six record fields with
 * TypeRepository at indexes 0 to 5. The explicit IRecordAccessor and IRecordNumberAccessor members
 * read and write the properties by those same indexes, so the registration table and every switch
 * must stay in step. Progress turns the current server time into a value between StartDate and the
 * expiry date. The two SetRepository methods store a repository and pass it on to whichever child
 * objects are not null.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// The record id here is the same value passed to MergedChildTypeInfo in the static
    /// constructor.
    /// </summary>
    [ConcreteRecord(
      1602624222,
      Name = "field_detail.field_boss_trace",
      Namespace = "xfsm.data.model.maps",
      Release = "initial")]
    public class FieldDetailDriftingFieldBossTrace : FieldDetail, IFieldDetailTrace, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
      [RecordField("field_boss", false)]
      public FieldBoss FieldBoss { get; set; }

      [RecordField("first_attacker", false)]
      public UserOutline FirstAttacker { get; set; }

      [RecordField("mvp_alliance", false)]
      public AllianceOutline MvpAlliance { get; set; }

      [RecordField("start_date", false)]
      public DateTimeOffset StartDate { get; set; }

      [RecordField("end_date", false)]
      public DateTimeOffset EndDate { get; set; }

      public FieldDetailDriftingFieldBossTrace()
      {
      }

      public FieldDetailDriftingFieldBossTrace(
        PositionIndex position,
        FieldBoss fieldBoss,
        UserOutline firstAttacker,
        AllianceOutline mvpAlliance,
        DateTimeOffset startDate,
        DateTimeOffset endDate)
      {
        // Position is not declared in this class, so it comes from the base FieldDetail; it is
        // registered as record field 0.
        this.Position = position;
        this.FieldBoss = fieldBoss;
        this.FirstAttacker = firstAttacker;
        this.MvpAlliance = mvpAlliance;
        this.StartDate = startDate;
        this.EndDate = endDate;
      }

      static FieldDetailDriftingFieldBossTrace()
      {
        // The order of this array fixes the indexes used by Get, Set, GetNumber and SetNumber.
        // Position comes first, as index 0, even though it lives on the base class.
        TypeRepository.Register(typeof (FieldDetailDriftingFieldBossTrace), new MergedChildTypeInfo(
          typeof (FieldDetailDriftingFieldBossTrace),
          new RecordFieldInfo[]
          {
            new RecordFieldInfo(typeof (PositionIndex), "position", 0, true),
            new RecordFieldInfo(typeof (FieldBoss), "field_boss", 1, false),
            new RecordFieldInfo(typeof (UserOutline), "first_attacker", 2, false),
            new RecordFieldInfo(typeof (AllianceOutline), "mvp_alliance", 3, false),
            new RecordFieldInfo(typeof (DateTimeOffset), "start_date", 4, false),
            new RecordFieldInfo(typeof (DateTimeOffset), "end_date", 5, false)
          },
          1602624222,
          () => new FieldDetailDriftingFieldBossTrace(),
          new int?(12),
          (Func<object, IRecordAccessor>) null));
      }

      /// <summary>
      /// The base class treats EndDate as the expiry moment, and Progress uses it as the upper
      /// bound of its span.
      /// </summary>
      protected override DateTimeOffset GetExpiredDate() => this.EndDate;

      public float Progress
      {
        // Passes the base class's synced server time, StartDate and the expiry date to
        // MyMath.Normalize. SyncTime must therefore be available before this is read.
        get => MyMath.Normalize(this.SyncTime.CurrentServerTime, this.StartDate, this.GetExpiredDate());
      }

      public override FieldDetailType Discriminator
      {
        get => FieldDetailType.DriftingFieldBossTrace;
      }

      object IRecordAccessor.Get(int index)
      {
        switch (index)
        {
          case 0:
            return this.Position;
          case 1:
            return this.FieldBoss;
          case 2:
            return this.FirstAttacker;
          case 3:
            return this.MvpAlliance;
          case 4:
            return this.StartDate;
          case 5:
            return this.EndDate;
          default:
            return null;
        }
      }

      /// <summary>
      /// Only position has a numeric form; every other index gives default(Number).
      /// </summary>
      Number IRecordNumberAccessor.GetNumber(int index)
      {
        if (index == 0)
          return (Number) (int) this.Position;
        return default (Number);
      }

      /// <summary>
      /// Unknown indexes are ignored. Passing null for index 4 or 5 throws, because unboxing null
      /// into the value type DateTimeOffset fails. A value of the wrong type throws
      /// InvalidCastException.
      /// </summary>
      void IRecordAccessor.Set(int index, object value)
      {
        switch (index)
        {
          case 0:
            this.Position = (PositionIndex) value;
            break;
          case 1:
            this.FieldBoss = (FieldBoss) value;
            break;
          case 2:
            this.FirstAttacker = (UserOutline) value;
            break;
          case 3:
            this.MvpAlliance = (AllianceOutline) value;
            break;
          case 4:
            this.StartDate = (DateTimeOffset) value;
            break;
          case 5:
            this.EndDate = (DateTimeOffset) value;
            break;
        }
      }

      void IRecordNumberAccessor.SetNumber(int index, Number value)
      {
        // Every index other than 0 is silently ignored.
        if (index != 0)
          return;
        this.Position = (PositionIndex) (int) value;
      }

      /// <summary>
      /// Children that are null at call time are skipped, so the child objects must be assigned
      /// before this runs or they never get the repository. MvpAlliance gets only the master
      /// repository, not this one.
      /// </summary>
      void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
      {
        this._inventories = repository;
        if (this.FieldBoss != null)
          DependentExtensions.SetRepository<SyncRepository>(this.FieldBoss, repository);
        if (this.FirstAttacker != null)
          DependentExtensions.SetRepository<SyncRepository>(this.FirstAttacker, repository);
      }

      void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
      {
        this._masters = repository;
        if (this.FieldBoss != null)
          DependentExtensions.SetRepository<MasterRepository>(this.FieldBoss, repository);
        if (this.FirstAttacker != null)
          DependentExtensions.SetRepository<MasterRepository>(this.FirstAttacker, repository);
        if (this.MvpAlliance != null)
          DependentExtensions.SetRepository<MasterRepository>(this.MvpAlliance, repository);
      }
    }
}
