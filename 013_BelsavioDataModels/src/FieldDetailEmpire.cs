/*
 * Models an empire tile on the field map: image, grade, visible jobs, owner, power and several
 * view flags, all exposed through indexed record accessors that match the static registration
 * table. UpdateViewFlagsForFieldServer scans VisibleJobs for jobs that are still running and
 * derives IsBarriered and IsVictory from them; IFieldJob then presents those flags with null
 * handled. Scout and rally costs and the grade image id are looked up in the master repository by
 * Grade. So the master repository must be injected through SetRepository before those members are
 * read. Both SetRepository methods also push the repository down into each visible job and the
 * owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [ConcreteRecord(405459520, Name = "field_detail.empire", Namespace = "xfsm.data.model.maps", Release = "initial")]
    public class FieldDetailEmpire : FieldDetail, IFieldJob, IFieldScoutable, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
      /// <summary>
      /// Cache for GradeImageId. It stays null until that property is first read.
      /// </summary>
      private int? _gradeImageId;
      [RecordField("image_id", true)]
      public int ImageId { get; set; }

      [RecordField("grade", true)]
      public int Grade { get; set; }

      [RecordField("visible_jobs", false)]
      public Job[] VisibleJobs { get; set; }

      [RecordField("owner", false)]
      public UserOutline Owner { get; set; }

      [RecordField("power", true)]
      public long Power { get; set; }

      [RecordField("has_captured_hero", true)]
      public bool HasCapturedHero { get; set; }

      [RecordField("is_absent", true)]
      public bool? IsAbsent { get; set; }

      /// <summary>
      /// Recomputed by UpdateViewFlagsForFieldServer and forced to false by
      /// DisableBarrieredFlagForFieldServer. Null means the visible jobs were unknown, not that
      /// there is no barrier.
      /// </summary>
      [RecordField("is_barriered", true)]
      internal bool? IsBarriered { get; set; }

      [RecordField("is_victory", true)]
      internal bool? IsVictory { get; set; }

      /// <summary>
      /// Plain field with no RecordField attribute and no entry in the registration table, so the
      /// record accessors neither read nor write it.
      /// </summary>
      public DateTimeOffset BarrierExpireDateForFieldServer;

      public FieldDetailEmpire()
      {
      }

      public FieldDetailEmpire(
        PositionIndex position,
        int imageId,
        int grade,
        Job[] visibleJobs,
        UserOutline owner,
        long power,
        bool hasCapturedHero,
        bool? isAbsent,
        bool? isBarriered,
        bool? isVictory)
      {
        this.Position = position;
        this.ImageId = imageId;
        this.Grade = grade;
        this.VisibleJobs = visibleJobs;
        this.Owner = owner;
        this.Power = power;
        this.HasCapturedHero = hasCapturedHero;
        this.IsAbsent = isAbsent;
        this.IsBarriered = isBarriered;
        this.IsVictory = isVictory;
      }

      static FieldDetailEmpire()
      {
        // Index order here must match the switches below. Indexes 3 (jobs array) and 4 (owner) are
        // the only ones without a numeric form in GetNumber and SetNumber.
        TypeRepository.Register(typeof (FieldDetailEmpire), new MergedChildTypeInfo(
          typeof (FieldDetailEmpire),
          new RecordFieldInfo[]
          {
            new RecordFieldInfo(typeof (PositionIndex), "position", 0, true),
            new RecordFieldInfo(typeof (int), "image_id", 1, true),
            new RecordFieldInfo(typeof (int), "grade", 2, true),
            new RecordFieldInfo(typeof (Job[]), "visible_jobs", 3, false),
            new RecordFieldInfo(typeof (UserOutline), "owner", 4, false),
            new RecordFieldInfo(typeof (long), "power", 5, true),
            new RecordFieldInfo(typeof (bool), "has_captured_hero", 6, true),
            new RecordFieldInfo(typeof (bool?), "is_absent", 7, true),
            new RecordFieldInfo(typeof (bool?), "is_barriered", 8, true),
            new RecordFieldInfo(typeof (bool?), "is_victory", 9, true)
          },
          405459520,
          () => new FieldDetailEmpire(),
          new int?(1),
          (Func<object, IRecordAccessor>) null));
      }

      FieldDetailScoutProperTargetValidation IFieldScoutable.Validate()
      {
        // Any relationship other than Other, such as self or allied, yields SelfOrAllied. Only a
        // stranger's empire gets None.
        return this.Relationship == UserRelationship.Other
          ? FieldDetailScoutProperTargetValidation.None
          : FieldDetailScoutProperTargetValidation.SelfOrAllied;
      }

      ParameterIndexedValue IFieldScoutable.ScoutCost
      {
        // The cost is keyed by the current Grade. It needs _masters, so it throws if read before
        // the master repository is set.
        get => this._masters.Operation.GetScoutCost(this.Grade);
      }

      ParameterIndexedValue IFieldScoutable.RallyAttackCost
      {
        get => this._masters.Operation.GetRallyAttackCost(this.Grade);
      }

      PositionIndex IFieldScoutable.Position
      {
        get => this.Position;
      }

      public override int? DisplayGrade => new int?(this.Grade);

      /// <summary>
      /// Reads the name from the base class's User, not from Owner.
      /// </summary>
      public override string DisplayName => this.User.Name;

      public int GradeImageId
      {
        get
        {
          // Looks up the stronghold building master, takes the grade entry for Grade, and caches
          // its ImageId. After the first read the cached value is returned even if Grade changes
          // later.
          if (!this._gradeImageId.HasValue)
            this._gradeImageId = new int?(this._masters.GetBuilding(new int?(MasterRepository.StrongholdMasterId)).GetGradeMaster(this.Grade).ImageId);
          return this._gradeImageId.Value;
        }
      }

      public void UpdateViewFlagsForFieldServer(DateTime now)
      {
        // A null VisibleJobs leaves IsBarriered null. Otherwise the flag is true when at least one
        // JobBoost is still running at now; for example, one boost ending an hour from now makes
        // it true, and an empty array makes it false.
        Job[] visibleJobs1 = this.VisibleJobs;
        this.IsBarriered = visibleJobs1 == null
          ? new bool?()
          : new bool?(visibleJobs1.OfType<JobBoost>().Any<JobBoost>(job => FieldDetailEmpire.IsEnabledJob(job, now)));
        Job[] visibleJobs2 = this.VisibleJobs;
        bool? isVictory;
        if (visibleJobs2 == null)
        {
          isVictory = new bool?();
        }
        else
        {
          // Takes the first JobPostwar still running at now and copies its IsVictory. If there is
          // none, or VisibleJobs is null, the flag becomes null.
          JobPostwar job = visibleJobs2.OfType<JobPostwar>().FirstOrDefault<JobPostwar>(x => FieldDetailEmpire.IsEnabledJob(x, now));
          isVictory = job != null ? new bool?(job.IsVictory) : new bool?();
        }
        this.IsVictory = isVictory;
      }

      /// <summary>
      /// Sets false rather than null, so Get(8) then reports an explicit false instead of unknown.
      /// </summary>
      public void DisableBarrieredFlagForFieldServer() => this.IsBarriered = new bool?(false);

      private static bool IsEnabledJob(Job job, DateTime now)
      {
        // A job whose FinishDate equals the Eternal marker always counts as running. Otherwise the
        // remaining time must be strictly positive: with FinishDate 10:00, now 09:59 gives one
        // minute and counts, while now 10:00 gives zero and does not.
        if (job.FinishDate == ExpirationExtensions.Eternal)
          return true;
        TimeSpan timeSpan = job.FinishDate - now;
        return timeSpan > TimeSpan.Zero;
      }

      bool IFieldJob.IsBarriered
      {
        get
        {
          bool? isBarriered = this.IsBarriered;
          // A null flag is reported as false.
          return !isBarriered.HasValue ? false : isBarriered.GetValueOrDefault();
        }
      }

      bool? IFieldJob.IsVictory => this.IsVictory;

      /// <summary>
      /// Empire tiles expose only VisibleJobs; callers of this interface always get a null
      /// collection.
      /// </summary>
      JobCollection IFieldJob.JobCollection => (JobCollection) null;

      public override FieldDetailType Discriminator
      {
        get => FieldDetailType.Empire;
      }

      object IRecordAccessor.Get(int index)
      {
        switch (index)
        {
          case 0:
            return this.Position;
          case 1:
            return this.ImageId;
          case 2:
            return this.Grade;
          case 3:
            return this.VisibleJobs;
          case 4:
            return this.Owner;
          case 5:
            return this.Power;
          case 6:
            return this.HasCapturedHero;
          case 7:
            return this.IsAbsent;
          case 8:
            return this.IsBarriered;
          case 9:
            return this.IsVictory;
          default:
            return null;
        }
      }

      /// <summary>
      /// The array at index 3 and the owner at index 4 have no numeric form and fall through to
      /// default(Number). The bool and bool? fields go through Number's conversions.
      /// </summary>
      Number IRecordNumberAccessor.GetNumber(int index)
      {
        switch (index)
        {
          case 0:
            return (Number) (int) this.Position;
          case 1:
            return (Number) this.ImageId;
          case 2:
            return (Number) this.Grade;
          case 5:
            return (Number) this.Power;
          case 6:
            return (Number) this.HasCapturedHero;
          case 7:
            return (Number) this.IsAbsent;
          case 8:
            return (Number) this.IsBarriered;
          case 9:
            return (Number) this.IsVictory;
          default:
            return default (Number);
        }
      }

      /// <summary>
      /// Indexes outside 0 to 9 are ignored. For value-type fields such as ImageId or Power, a null
      /// or wrongly typed value throws during the cast.
      /// </summary>
      void IRecordAccessor.Set(int index, object value)
      {
        switch (index)
        {
          case 0:
            this.Position = (PositionIndex) value;
            break;
          case 1:
            this.ImageId = (int) value;
            break;
          case 2:
            this.Grade = (int) value;
            break;
          case 3:
            this.VisibleJobs = (Job[]) value;
            break;
          case 4:
            this.Owner = (UserOutline) value;
            break;
          case 5:
            this.Power = (long) value;
            break;
          case 6:
            this.HasCapturedHero = (bool) value;
            break;
          case 7:
            this.IsAbsent = (bool?) value;
            break;
          case 8:
            this.IsBarriered = (bool?) value;
            break;
          case 9:
            this.IsVictory = (bool?) value;
            break;
        }
      }

      void IRecordNumberAccessor.SetNumber(int index, Number value)
      {
        switch (index)
        {
          case 0:
            this.Position = (PositionIndex) (int) value;
            break;
          case 1:
            this.ImageId = (int) value;
            break;
          case 2:
            this.Grade = (int) value;
            break;
          case 5:
            this.Power = (long) value;
            break;
          case 6:
            this.HasCapturedHero = (bool) value;
            break;
          case 7:
            this.IsAbsent = (bool?) value;
            break;
          case 8:
            this.IsBarriered = (bool?) value;
            break;
          case 9:
            this.IsVictory = (bool?) value;
            break;
        }
      }

      /// <summary>
      /// Each job in VisibleJobs gets the repository through the enumerable overload. Only children
      /// that are not null at call time are reached.
      /// </summary>
      void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
      {
        this._inventories = repository;
        if (this.VisibleJobs != null)
          DependentExtensions.SetRepository<Job, SyncRepository>((IEnumerable<Job>) this.VisibleJobs, repository);
        if (this.Owner != null)
          DependentExtensions.SetRepository<SyncRepository>(this.Owner, repository);
      }

      void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
      {
        this._masters = repository;
        if (this.VisibleJobs != null)
          DependentExtensions.SetRepository<Job, MasterRepository>((IEnumerable<Job>) this.VisibleJobs, repository);
        if (this.Owner != null)
          DependentExtensions.SetRepository<MasterRepository>(this.Owner, repository);
      }
    }
}
