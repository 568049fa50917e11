/*
 * Identifies a field boss destination by its master id alone. Name and Level are looked up again
 * on every read, from the boss master that the injected MasterRepository returns for that id. The
 * record accessors read and write the id as field 0, both as a boxed object and as a Number. The
 * static constructor registers that single field and a factory for empty instances. Both
 * repositories arrive through the IDependent.SetRepository methods, and the master one has to be
 * set before Name, Level or FieldBossMaster are read.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class FieldDestinationInfoFieldBoss
        : FieldDestinationInfo
        , IRecordAccessor,
          IRecordNumberAccessor,
          IDependent<SyncRepository>,
          IDependent<MasterRepository> {

        /// <summary>
        /// Each read calls GetFieldBoss again and nothing is cached, so a new MasterId shows up on
        /// the next access.
        /// </summary>
        public string Name => this.FieldBossMaster.Name;

        public int Level => this.FieldBossMaster.Level;

        [Obsolete]
        public override FieldDestinationInfoType Discriminator => FieldDestinationInfoType.FieldBoss;



        public int MasterId { get; set; }

        public FieldDestinationInfoFieldBoss() {
        }

        public FieldDestinationInfoFieldBoss(int masterId) {
            this.MasterId = masterId;
        }

        static FieldDestinationInfoFieldBoss() {
            // The single registered field, master_id at index 0, is the one every accessor switch
            // below handles.
            TypeRepository.Register(typeof(FieldDestinationInfoFieldBoss), new MergedChildTypeInfo(typeof(FieldDestinationInfoFieldBoss), new[] {new RecordFieldInfo(typeof(int), "master_id", 0, true)}, 614133250, () => new FieldDestinationInfoFieldBoss(), 2, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.MasterId;
            }
            // Any index other than 0 returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number) this.MasterId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This is an unboxing cast, so value must be a boxed int; a boxed long or any
                    // other type throws InvalidCastException.
                    this.MasterId = ((int) (value));
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    // Number is turned back into an int through its explicit conversion, matching
                    // the widening done in GetNumber.
                    this.MasterId = ((int) (value));
                    break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }

        /// <summary>
        /// Goes through the inherited MasterRepository accessor, so it uses whichever repository
        /// the master SetRepository received last.
        /// </summary>
        public FieldBossMaster FieldBossMaster => this.MasterRepository.GetFieldBoss(this.MasterId);
    }
}
