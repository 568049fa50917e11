/*
 * Holds one record of three values (a master id, an index and a date string) and exposes them by
 * position, by identity and with a link to a MasterRepository. The static constructor registers
 * the field names and positions with TypeRepository, and gives _New as the way to make an empty
 * instance. Get and Set switch on those same positions, so the two lists must stay in step. The
 * LoginBonusMaster property works only after SetRepository has stored a repository.
 */
#pragma warning disable 0219
using System;
using System.Linq;
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AcquiredLoginBonus : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        #region Fields

        /// <summary>
        /// Stays null until IDependent SetRepository runs. Nothing else in the class assigns it.
        /// </summary>
        protected MasterRepository _masters;

        #endregion

        #region Properties

        public int MasterId { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// Kept as a plain string and never parsed here, so any text, including null, is accepted.
        /// </summary>
        public string Date { get; set; }

        #endregion

        #region Constructors

        public AcquiredLoginBonus()
        {
            // Do nothing
        }

        public AcquiredLoginBonus(int masterId, int index, string date)
        {
            MasterId = masterId;
            Index = index;
            Date = date;
        }

        /// <summary>
        /// Copies only the three values. The copy's _masters stays null, so it needs its own
        /// SetRepository before LoginBonusMaster is read.
        /// </summary>
        public AcquiredLoginBonus(AcquiredLoginBonus x)
            :
            this(x.MasterId, x.Index, x.Date)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AcquiredLoginBonus()
        {
            var r0 = TypeRepository.Register(typeof(AcquiredLoginBonus),
                                             new ComplexTypeInfo(typeof(AcquiredLoginBonus),
                                                                 new[] {
                                                                     new RecordFieldInfo(typeof(int), "master_id", 0),
                                                                     new RecordFieldInfo(typeof(int), "index", 1),
                                                                     new RecordFieldInfo(typeof(string), "date", 2),
                                                                 },
                                                                 527440502,
                                                                 _New,
                                                                 null));
        }

        static AcquiredLoginBonus _New()
        {
            return new AcquiredLoginBonus();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return MasterId;
                case 1:
                    return Index;
                case 2:
                    return Date;
            }
            // Any position other than 0, 1 or 2 gives null instead of an error.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing cast: null throws NullReferenceException, and a value boxed as
                    // another type, such as a long, throws InvalidCastException.
                    MasterId = (int)value;
                    break;
                case 1:
                    Index = (int)value;
                    break;
                case 2:
                    Date = (string)value;
                    break;
            }
        }

        #endregion

        #region IDependent members

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Looks up the master on every read using the current MasterId. It throws
        /// NullReferenceException if no repository was set.
        /// </summary>
        public LoginBonusMaster LoginBonusMaster { get { return _masters.GetLoginBonus(MasterId); } }

        #endregion

        #region IIdentifiable members

        /// <summary>
        /// Explicit implementation, so it is reachable only through an IIdentifiable reference. Two
        /// records with the same MasterId get the same Id even if Index or Date differ.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)MasterId; } }

        #endregion
    }
}
