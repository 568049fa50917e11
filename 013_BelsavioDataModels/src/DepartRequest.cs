/*
 * Describes a depart request as plain values: a destination id, two optional template ids and an
 * instant flag. The static constructor registers the four fields with indexes 0 to 3. Both the
 * object and Number accessor pairs map those indexes to the same properties, so a field can be
 * read or written either boxed or as a Number. Every field here is numeric, so GetNumber and
 * SetNumber have a case for each index, unlike the reference-typed records.
 */
#region Using Directives

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

#endregion

// ReSharper disable once CheckNamespace

namespace Belsavio.DataModels
{
    public partial struct DepartRequest
    : IRecordAccessor,
      IRecordNumberAccessor
    {
        /// <summary>
        /// Field 0, destination_id; it is 0 in a value built by the factory.
        /// </summary>
        public int DestinationId { get; set; }
        /// <summary>
        /// Nullable field 1; Get returns it boxed as either null or an int.
        /// </summary>
        public int? ValiantTemplateMasterId { get; set; }
        public int? ValiantSkinTemplateId { get; set; }
        /// <summary>
        /// Field 3; it can also be read and written through Number.
        /// </summary>
        public bool Instantly { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DepartRequest
    {
        static DepartRequest()
        {
            // Each field is registered with true as its last argument, while the reference-typed
            // fields of the other records here use false. The factory yields DestinationId 0, both
            // optional ids null and Instantly false.
            TypeRepository.Register(typeof(DepartRequest), new ComplexTypeInfo(
                                                               typeof(DepartRequest),
                                                               new RecordFieldInfo[]
                                                               {
                                                                   new RecordFieldInfo(
                                                                       typeof(int),
                                                                       "destination_id", 0, true),
                                                                   new RecordFieldInfo(
                                                                       typeof(int?),
                                                                       "valiant_template_master_id", 1, true),
                                                                   new RecordFieldInfo(
                                                                       typeof(int?),
                                                                       "valiant_skin_template_id", 2, true),
                                                                   new RecordFieldInfo(
                                                                       typeof(bool),
                                                                       "instantly", 3, true)
                                                               },
                                                               -166810851,
                                                               () => default(DepartRequest),
                                                               null));
        }

        public DepartRequest(int destinationId, int? valiantTemplateMasterId, int? valiantSkinTemplateId,
                             bool instantly)
        {
            DestinationId = destinationId;
            ValiantTemplateMasterId = valiantTemplateMasterId;
            ValiantSkinTemplateId = valiantSkinTemplateId;
            Instantly = instantly;
        }
    }

    #endregion

    #region Accessor

    public partial struct DepartRequest
    {
        /// <summary>
        /// Values come back boxed: index 0 gives a boxed int, and indexes 1 and 2 give null when
        /// the nullable has no value.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return DestinationId;
                case 1:
                    return ValiantTemplateMasterId;
                case 2:
                    return ValiantSkinTemplateId;
                case 3:
                    return Instantly;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts each field with Number's explicit conversion operators, so what an empty
        /// nullable or a bool becomes depends on those operators.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number) DestinationId;
                case 1:
                    return (Number) ValiantTemplateMasterId;
                case 2:
                    return (Number) ValiantSkinTemplateId;
                case 3:
                    return (Number) Instantly;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// These are unboxing casts. At indexes 0 and 3, null throws NullReferenceException and any
        /// other boxed type, such as a long, throws InvalidCastException. Indexes 1 and 2 accept
        /// null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    DestinationId = (int) value;
                    break;
                case 1:
                    ValiantTemplateMasterId = (int?) value;
                    break;
                case 2:
                    ValiantSkinTemplateId = (int?) value;
                    break;
                case 3:
                    Instantly = (bool) value;
                    break;
            }
        }

        /// <summary>
        /// Mirror of GetNumber, converting back through Number's explicit operators; indexes
        /// outside 0 to 3 are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    DestinationId = (int) value;
                    break;
                case 1:
                    ValiantTemplateMasterId = (int?) value;
                    break;
                case 2:
                    ValiantSkinTemplateId = (int?) value;
                    break;
                case 3:
                    Instantly = (bool) value;
                    break;
            }
        }
    }

    #endregion
}
