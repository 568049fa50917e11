namespace Belsavio.DataModels {
  using System.Collections.Generic;
  using System.Linq;
  using GeneratedCommon;
  using GeneratedCommon.Reflection;

  /// <summary>
  /// Request for 
  /// <see cref="Belsavio.ReportModule.ProtectReportsAsync" />
  /// </summary>
  public class ProtectReportsRequest: IRecordAccessor {
    /// <summary>
    /// Gets or sets reports.
    /// </summary>
    public ReportId[] Ids { get; set; }

    /// <summary>
    /// Serialized as "is_protect". A default instance sends false.
    /// </summary>
    public bool IsProtect { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProtectReportsRequest"/> class.
    /// </summary>
    public ProtectReportsRequest() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProtectReportsRequest"/> class.
    /// </summary>
    /// <param name="ids">Ids.</param>
    /// <param name="isProtect">IsProtect.</param>
    public ProtectReportsRequest(
    IEnumerable<ReportId> ids,
    bool isProtect) {
      // Ids are deep-cloned into a new array. A null sequence leaves Ids null.
      if (ids != null) this.Ids = ids.Select(a => a.DeepClone()).ToArray();
      this.IsProtect = isProtect;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProtectReportsRequest"/> class.
    /// </summary>
    /// <param name="x">X.</param>
    public ProtectReportsRequest(ProtectReportsRequest x): this(
      x.Ids,
      x.IsProtect) {
    }

    static ProtectReportsRequest() {
      TypeRepository.Register(typeof(ProtectReportsRequest), new ComplexTypeInfo(typeof(ProtectReportsRequest), new RecordFieldInfo[] {
        new RecordFieldInfo(typeof(ReportId[]), "ids", 0),
        new RecordFieldInfo(typeof(bool), "is_protect", 1),
      }, 1293565707, New, null));
    }

    private static ProtectReportsRequest New() {
      return new ProtectReportsRequest();
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return this.Ids;
        // The flag is returned boxed. Unknown indices fall through to null.
        case 1: return this.IsProtect;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: this.Ids = (ReportId[])value; break;
        // Unboxing null or a non-bool value throws, since bool is not nullable.
        case 1: this.IsProtect = (bool)value; break;
      }
    }
  }
}
