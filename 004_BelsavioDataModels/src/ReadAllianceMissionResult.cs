namespace Belsavio.DataModels {
  using System.Collections.Generic;
  using System.Linq;
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Reflection;

  /// <summary>
  /// Response for
  /// <see cref="Belsavio.EventModule.ReadAllianceMissionResultAsync" />
  /// </summary>
  public class ReadAllianceMissionResultResponse: IRecordAccessor, IDependent<MasterRepository>, ISyncDifferenceResponse {
    /// <summary>
    /// Stored here; the same repository is passed on to the results array in SetRepository.
    /// </summary>
    protected MasterRepository _masters;
  
    /// <summary>
    /// Gets alliance mission results.
    /// </summary>
    public SyncDifference<AllianceMissionResult>[] AllianceMissionResults { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultResponse"/> class.
    /// </summary>
    public ReadAllianceMissionResultResponse() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultResponse"/> class.
    /// </summary>
    /// <param name="allianceMissionResults">AllianceMissionResults.</param>
    public ReadAllianceMissionResultResponse(
    IEnumerable<SyncDifference<AllianceMissionResult>> allianceMissionResults) {
      // Each result is deep-cloned into a new array. A null sequence leaves the property null, and
      // an empty one gives an empty array.
      if (allianceMissionResults != null) this.AllianceMissionResults = allianceMissionResults.Select(a => a.DeepClone()).ToArray();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultResponse"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public ReadAllianceMissionResultResponse(ReadAllianceMissionResultResponse x): this(
      x.AllianceMissionResults) {
    }

    static ReadAllianceMissionResultResponse() {
      // Index 0 must match the cases in Get and Set. "alliance_mission_results" is the serialized
      // name.
      TypeRepository.Register(typeof(ReadAllianceMissionResultResponse), new ComplexTypeInfo(typeof(ReadAllianceMissionResultResponse), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(SyncDifference<AllianceMissionResult>[]), "alliance_mission_results", 0),
      }, -420419319, New, null));
    }

    /// <summary>
    /// Factory used by the registration to create an empty instance before fields are set.
    /// </summary>
    private static ReadAllianceMissionResultResponse New() {
      return new ReadAllianceMissionResultResponse();
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return this.AllianceMissionResults;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        // A value of the wrong type throws InvalidCastException.
        case 0: this.AllianceMissionResults = (SyncDifference<AllianceMissionResult>[])value; break;
      }
    }

    /// <summary>
    /// Only a master repository is accepted. This response does not implement the sync repository
    /// dependency.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      this._masters = repository;
      if (this.AllianceMissionResults != null) this.AllianceMissionResults.SetRepository(repository);
    }

    /// <summary>
    /// Yields nothing when the array is null. Otherwise it yields one item that carries the whole
    /// array.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
      get {
        if (this.AllianceMissionResults != null) yield return new SyncDifferenceItem(nameof(this.AllianceMissionResults), this.AllianceMissionResults);
      }
    }
  }

  /// <summary>
  /// Request for 
  /// <see cref="Belsavio.EventModule.ReadAllianceMissionResultAsync" />
  /// </summary>
  public class ReadAllianceMissionResultRequest: IRecordAccessor {
    /// <summary>
    /// Gets ids.
    /// </summary>
    public int[] Ids { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultRequest"/> class.
    /// </summary>
    public ReadAllianceMissionResultRequest() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultRequest"/> class.
    /// </summary>
    /// <param name="ids">Ids.</param>
    public ReadAllianceMissionResultRequest(
    IEnumerable<int> ids) {
      // Ints are values, so ToArray alone gives an independent copy without cloning.
      if (ids != null) this.Ids = ids.ToArray();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadAllianceMissionResultRequest"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public ReadAllianceMissionResultRequest(ReadAllianceMissionResultRequest x): this(
      x.Ids) {
    }

    static ReadAllianceMissionResultRequest() {
      // Index 0 must match the cases in Get and Set. "ids" is the serialized name.
      TypeRepository.Register(typeof(ReadAllianceMissionResultRequest), new ComplexTypeInfo(typeof(ReadAllianceMissionResultRequest), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(int[]), "ids", 0),
      }, 57918681, New, null));
    }

    private static ReadAllianceMissionResultRequest New() {
      return new ReadAllianceMissionResultRequest();
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return this.Ids;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: this.Ids = (int[])value; break;
      }
    }
  }
}
