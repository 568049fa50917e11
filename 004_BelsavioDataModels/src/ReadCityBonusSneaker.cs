namespace Belsavio.DataModels {
  using System.Collections.Generic;
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Reflection;

  /// <summary>
  /// Response for
  /// <see cref="Belsavio.CityBonusModule.ReadCityBonusSneakerAsync" />
  /// </summary>
  public class ReadCityBonusSneakerResponse: IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
  
    /// <summary>
    /// Gets sync differences.
    /// </summary>
    public SyncDifferences Sync { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerResponse"/> class.
    /// </summary>
    public ReadCityBonusSneakerResponse() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerResponse"/> class.
    /// </summary>
    /// <param name="sync">Sync.</param>
    public ReadCityBonusSneakerResponse(
    SyncDifferences sync) {
      // Sync is deep-cloned, so the caller's object stays separate. Null leaves Sync null.
      if (sync != null) this.Sync = sync.DeepClone();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerResponse"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public ReadCityBonusSneakerResponse(ReadCityBonusSneakerResponse x): this(
      x.Sync) {
    }

    static ReadCityBonusSneakerResponse() {
      // Index 0 must match the cases in Get and Set. "sync" is the serialized name.
      TypeRepository.Register(typeof(ReadCityBonusSneakerResponse), new ComplexTypeInfo(typeof(ReadCityBonusSneakerResponse), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
      }, 920414572, New, null));
    }

    private static ReadCityBonusSneakerResponse New() {
      return new ReadCityBonusSneakerResponse();
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return this.Sync;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: this.Sync = (SyncDifferences)value; break;
      }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      this._masters = repository;
      // Sync receives every repository this response receives, so its items can resolve against
      // both.
      if (this.Sync != null) this.Sync.SetRepository(repository);
    }

    void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
      this._inventories = repository;
      if (this.Sync != null) this.Sync.SetRepository(repository);
    }

    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
      get {
        // All items come from Sync. A null Sync yields none.
        if (this.Sync != null) foreach (var a in ((ISyncDifferenceResponse)this.Sync).Items) yield return a;
      }
    }
  }

  /// <summary>
  /// Request for 
  /// <see cref="Belsavio.CityBonusModule.ReadCityBonusSneakerAsync" />
  /// </summary>
  public class ReadCityBonusSneakerRequest: IRecordAccessor {
    /// <summary>
    /// Gets id.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerRequest"/> class.
    /// </summary>
    public ReadCityBonusSneakerRequest() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerRequest"/> class.
    /// </summary>
    /// <param name="id">Id.</param>
    public ReadCityBonusSneakerRequest(
    int id) {
      // The default constructor leaves Id at 0.
      this.Id = id;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadCityBonusSneakerRequest"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public ReadCityBonusSneakerRequest(ReadCityBonusSneakerRequest x): this(
      x.Id) {
    }

    static ReadCityBonusSneakerRequest() {
      // Index 0 must match the cases in Get and Set. "id" is the serialized name.
      TypeRepository.Register(typeof(ReadCityBonusSneakerRequest), new ComplexTypeInfo(typeof(ReadCityBonusSneakerRequest), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(int), "id", 0),
      }, 1983090505, New, null));
    }

    private static ReadCityBonusSneakerRequest New() {
      return new ReadCityBonusSneakerRequest();
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        // Id is returned boxed. Unknown indices fall through to null.
        case 0: return this.Id;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        // Unboxing null or a non-int value throws, since int is not nullable.
        case 0: this.Id = (int)value; break;
      }
    }
  }
}
