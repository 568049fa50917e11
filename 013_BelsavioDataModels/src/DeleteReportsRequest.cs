/*
 * Describes a request to delete reports by an array of ReportId values and exposes that array to
 * the generated serialization layer by index. The static constructor registers the single ids
 * field. The explicit IRecordAccessor and IRecordNumberAccessor members read and write that field
 * through index 0.
 */
#region Using Directives

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

#endregion

// ReSharper disable once CheckNamespace

namespace Belsavio.DataModels
{
    public partial struct DeleteReportsRequest
    : IRecordAccessor,
      IRecordNumberAccessor
    {
        /// <summary>
        /// Registered as field ids at index 0. It may be null or empty, and nothing here checks
        /// either case.
        /// </summary>
        public ReportId[] Ids { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DeleteReportsRequest
    {
        static DeleteReportsRequest()
        {
            // Field index 0 must stay in step with the case labels in Get and Set. The factory
            // yields a value whose Ids is null.
            TypeRepository.Register(typeof(DeleteReportsRequest), new ComplexTypeInfo(
                                                                      typeof(DeleteReportsRequest),
                                                                      new RecordFieldInfo[]
                                                                      {
                                                                          new RecordFieldInfo(
                                                                              typeof(ReportId[]),
                                                                              "ids", 0, false)
                                                                      },
                                                                      -572088052,
                                                                      () => default(DeleteReportsRequest),
                                                                      null));
        }

        public DeleteReportsRequest(ReportId[] ids)
        {
            Ids = ids;
        }
    }

    #endregion

    #region Accessor

    public partial struct DeleteReportsRequest
    {
        /// <summary>
        /// Index 0 returns the array reference itself, so element changes made through it show in
        /// this request. Other indexes return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Ids;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The only field is an array, so no index has a numeric value.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Index 0 casts value to ReportId[], so null passes through and clears Ids, while another
        /// type throws InvalidCastException. Other indexes are silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Ids = (ReportId[]) value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    #endregion
}
