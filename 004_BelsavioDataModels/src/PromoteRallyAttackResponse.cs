/*
 * Carries the outcome of promoting a rally attack as a set of sync differences: rally attacks,
 * resources, jobs, soldiers and a nested SyncDifferences. The static constructor registers the
 * field layout and the New factory with TypeRepository, so code that works from that type info can
 * create an empty instance and fill it by index through IRecordAccessor. Repositories are then
 * pushed down to every non-null child through the two SetRepository overloads. Items then flattens
 * the non-null differences into one sequence.
 */
namespace Belsavio.DataModels {
  using System.Collections.Generic;
  using System.Linq;
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Reflection;

  /// <summary>
  /// Response for
  /// <see cref="Belsavio.AllianceModule.PromoteRallyAttackAsync" />
  /// </summary>
  public class PromoteRallyAttackResponse: IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
    /// <summary>
    /// Kept only for reference; each SetRepository overload stores its repository here and passes
    /// it on to the child differences.
    /// </summary>
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
  
    /// <summary>
    /// Gets rally attacks.
    /// </summary>
    public SyncDifference<RallyAttackInfo> RallyAttacks { get; set; }

    /// <summary>
    /// Gets resources.
    /// </summary>
    public SyncDifference<RecoverableValueSet> Resources { get; set; }

    /// <summary>
    /// Gets array of jobs.
    /// </summary>
    public SyncDifference<Job>[] Jobs { get; set; }

    /// <summary>
    /// Gets array of soldiers.
    /// </summary>
    public SyncDifference<Soldier>[] Soldiers { get; set; }

    /// <summary>
    /// Gets sync differences.
    /// </summary>
    public SyncDifferences Sync { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PromoteRallyAttackResponse"/> class.
    /// </summary>
    public PromoteRallyAttackResponse() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PromoteRallyAttackResponse"/> class.
    /// </summary>
    /// <param name="rallyAttacks">RallyAttacks.</param>
    /// <param name="resources">Resources.</param>
    /// <param name="jobs">Jobs.</param>
    /// <param name="soldiers">Soldiers.</param>
    /// <param name="sync">Sync.</param>
    public PromoteRallyAttackResponse(
    SyncDifference<RallyAttackInfo> rallyAttacks,
    SyncDifference<RecoverableValueSet> resources,
    IEnumerable<SyncDifference<Job>> jobs,
    IEnumerable<SyncDifference<Soldier>> soldiers,
    SyncDifferences sync) {
      // Each non-null argument is deep-cloned, so a copy built from another response shares no
      // difference objects with it. Null arguments leave the property null rather than empty.
      if (rallyAttacks != null) this.RallyAttacks = rallyAttacks.DeepClone();
      if (resources != null) this.Resources = resources.DeepClone();
      if (jobs != null) this.Jobs = jobs.Select(a => a.DeepClone()).ToArray();
      if (soldiers != null) this.Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
      if (sync != null) this.Sync = sync.DeepClone();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PromoteRallyAttackResponse"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public PromoteRallyAttackResponse(PromoteRallyAttackResponse x): this(
      x.RallyAttacks,
      x.Resources,
      x.Jobs,
      x.Soldiers,
      x.Sync) {
    }

    static PromoteRallyAttackResponse() {
      // The indices 0 to 4 must match the case labels in Get and Set, and the field types must
      // match the casts there, or values land in the wrong property.
      TypeRepository.Register(typeof(PromoteRallyAttackResponse), new ComplexTypeInfo(typeof(PromoteRallyAttackResponse), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(SyncDifference<RallyAttackInfo>), "rally_attacks", 0),
        new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 1),
        new RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 2),
        new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 3),
        new RecordFieldInfo(typeof(SyncDifferences), "sync", 4),
      }, 1436792191, New, null));
    }

    private static PromoteRallyAttackResponse New() {
      return new PromoteRallyAttackResponse();
    }

    /// <summary>
    /// An index outside 0 to 4 yields null, the same as an unset property.
    /// </summary>
    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return this.RallyAttacks;
        case 1: return this.Resources;
        case 2: return this.Jobs;
        case 3: return this.Soldiers;
        case 4: return this.Sync;
        default: return null;
      }
    }

    /// <summary>
    /// An unknown index is ignored. A value of the wrong type throws InvalidCastException, while
    /// null is accepted for every property.
    /// </summary>
    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: this.RallyAttacks = (SyncDifference<RallyAttackInfo>)value; break;
        case 1: this.Resources = (SyncDifference<RecoverableValueSet>)value; break;
        case 2: this.Jobs = (SyncDifference<Job>[])value; break;
        case 3: this.Soldiers = (SyncDifference<Soldier>[])value; break;
        case 4: this.Sync = (SyncDifferences)value; break;
      }
    }

    /// <summary>
    /// Resources is not given the master repository here; it receives only the SyncRepository in
    /// the overload below.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      this._masters = repository;
      if (this.RallyAttacks != null) this.RallyAttacks.SetRepository(repository);
      if (this.Jobs != null) this.Jobs.SetRepository(repository);
      if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
      if (this.Sync != null) this.Sync.SetRepository(repository);
    }

    void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
      this._inventories = repository;
      if (this.RallyAttacks != null) this.RallyAttacks.SetRepository(repository);
      if (this.Resources != null) this.Resources.SetRepository(repository);
      if (this.Jobs != null) this.Jobs.SetRepository(repository);
      if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
      if (this.Sync != null) this.Sync.SetRepository(repository);
    }

    /// <summary>
    /// Lazy iterator, so it reflects the property values at the time of enumeration. It yields in
    /// field order and skips null properties. For example, with only Jobs and Sync set, it yields
    /// the Jobs item followed by every item of the nested Sync.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
      get {
        if (this.RallyAttacks != null) yield return new SyncDifferenceItem(nameof(this.RallyAttacks), this.RallyAttacks);
        if (this.Resources != null) yield return new SyncDifferenceItem(nameof(this.Resources), this.Resources);
        if (this.Jobs != null) yield return new SyncDifferenceItem(nameof(this.Jobs), this.Jobs);
        if (this.Soldiers != null) yield return new SyncDifferenceItem(nameof(this.Soldiers), this.Soldiers);
        if (this.Sync != null) foreach (var a in ((ISyncDifferenceResponse)this.Sync).Items) yield return a;
      }
    }
  }
}
