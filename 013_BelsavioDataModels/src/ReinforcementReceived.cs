/*
 * Implements the received kind of reinforcement, which extends the base id and soldiers with a
 * UserOutline at index 2. It registers its three-field layout and a parameterless factory as a
 * child type. It re-implements the accessor and dependency interfaces so calls through them reach
 * these methods. Repository injection stores each repository in the base fields and forwards it to
 * both the soldiers and the user outline.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 受理した援軍
    /// </summary>
    public class ReinforcementReceived : Reinforcement, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override ReinforcementType Discriminator => ReinforcementType.Received;

        /// <summary>
        /// ユーザー情報
        /// </summary>
        public UserOutline UserOutline { get; set; }

        /// <summary>
        /// Used by New and by the registered factory. All fields start at their defaults until they
        /// are set by index.
        /// </summary>
        public ReinforcementReceived() { }

        public ReinforcementReceived(int id, Soldier[] soldiers, UserOutline userOutline)
        {
            this.Id = id;
            this.Soldiers = soldiers;
            this.UserOutline = userOutline;
        }

        static ReinforcementReceived()
        {
            // Index 2 is flagged false, so UserOutline passes only through Get and Set, and the
            // number accessors cover index 0 alone.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(ReinforcementReceived),
                new MergedChildTypeInfo(typeof(ReinforcementReceived), new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1, false),
                    new RecordFieldInfo(typeof(UserOutline), "user_outline", 2, false),
                }, -464181344, () => new ReinforcementReceived(), 1, null)
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Soldiers;
                case 2: return this.UserOutline;
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (GeneratedCommon.Serialization.Number)this.Id;
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Soldiers = (Soldier[])value; break;
                // A null value is accepted here and later skipped by SetRepository. A value that
                // is not a UserOutline throws at the cast.
                case 2: this.UserOutline = (UserOutline)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
            }
        }

        /// <summary>
        /// Null children are skipped, so a record without soldiers or an outline still stores the
        /// repository in the base field.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }
    }
}
