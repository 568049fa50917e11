/*
 * Identifies a report by a pair of report box type and numeric id. It is registered with
 * TypeRepository as a two-field record whose indexes, 0 for the type and 1 for the id, are the
 * ones used by Get and Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ID of reportbox report.
    /// Reportbox has only a bundle of reports, so to identify a report you need a pair of 'Type' and 'Id'.
    /// </summary>
    public class ReportId :
        IRecordAccessor,
        IIdentifiable
    {
        /// <summary>
        /// Inner accessors.
        /// </summary>
        static ReportId()
        {
            TypeRepository.Register(
                typeof(ReportId),
                new ComplexTypeInfo(
                    typeof(ReportId),
                    new[] {
                        new RecordFieldInfo(typeof(ReportboxType), "type", 0),
                        new RecordFieldInfo(typeof(int), "id", 1)
                    },
                    -2008637604,
                    new Func<object>(New),
                    null
                )
            );
        }
        private static ReportId New()
        {
            return new ReportId();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Type;
                case 1: return this.Id;
                default: return null;
            }
        }
        /// <summary>
        /// A null for index 1 throws on unboxing; indexes other than 0 and 1 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Type = (ReportboxType)value; break;
                case 1: this.Id = (int)value; break;
            }
        }

        public ReportboxType Type { get; set; }

    ///<summary>
    ///ID.
    ///</summary>
    [Identifier]
        public int Id { get; set; }

        /// <summary>
        /// Only the numeric Id feeds IIdentifiable and Type takes no part. Two ReportIds with the
        /// same Id but different Types are therefore converted from the same int.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get { return (Identity)this.Id; }
        }

    public ReportId()
    {
    }

    /// <summary>
    /// Stores both parts of the pair; neither is checked or cloned.
    /// </summary>
    public ReportId(ReportboxType type, int id)
    {
        Type = type;
        Id = id;
    }

    /// <summary>
    /// Copies Type and Id through the two-value constructor; passing null for x throws
    /// NullReferenceException.
    /// </summary>
    public ReportId(ReportId x) : this(x.Type, x.Id)
    {
    }
}
}
