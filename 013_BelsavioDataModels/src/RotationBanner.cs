/*
 * Describes one entry in a rotating banner: an image, a display order, an optional duration and a
 * transition action, plus a read flag kept outside the field table. Five fields are registered.
 * id, image_id, order and duration are numeric and go through both accessor pairs, while
 * transition_action goes only through Get and Set. Injecting a MasterRepository also passes it to
 * TransitionAction when one is set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RotationBanner : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        #region Model

        /// <summary>
        /// 既読フラグ
        /// </summary>
        public bool IsRead { get; set; }

        #endregion

        #region Protocol

        public int Id { get; set; }

        public int ImageId { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Null passes through both the object and the number accessors.
        /// </summary>
        public double? Duration { get; set; }

        public TransitionAction TransitionAction { get; set; }


        /// <summary>
        /// The registered factory calls this constructor before the fields are filled by index.
        /// </summary>
        public RotationBanner() { }

        public RotationBanner(int id, int imageId, int order, double? duration, TransitionAction transitionAction)
        {
            this.Id = id;
            this.ImageId = imageId;
            this.Order = order;
            this.Duration = duration;
            this.TransitionAction = transitionAction;
        }

        #endregion

        #region Record

        static RotationBanner()
        {
            // The indices must match the case labels in all four accessors below.
            TypeRepository.Register(typeof(RotationBanner), new ComplexTypeInfo(typeof(RotationBanner), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "image_id", 1, true),
                new RecordFieldInfo(typeof(int), "order", 2, true),
                new RecordFieldInfo(typeof(double?), "duration", 3, true),
                new RecordFieldInfo(typeof(TransitionAction), "transition_action", 4, false),
            }, 1990641141, () => new RotationBanner(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.ImageId;
                case 2: return this.Order;
                case 3: return this.Duration;
                case 4: return this.TransitionAction;
                // An index outside 0–4 returns null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)this.Id;
                case 1: return (Number)this.ImageId;
                case 2: return (Number)this.Order;
                case 3: return (Number)this.Duration;
                // TransitionAction (index 4) has no numeric form, so it returns default like
                // unknown indices.
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.ImageId = (int)value; break;
                case 2: this.Order = (int)value; break;
                case 3: this.Duration = (double?)value; break;
                case 4: this.TransitionAction = (TransitionAction)value; break;
            }
        }

        /// <summary>
        /// Covers the same four numeric indices as GetNumber; any other index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.ImageId = (int)value; break;
                case 2: this.Order = (int)value; break;
                case 3: this.Duration = (double?)value; break;
            }
        }

        /// <summary>
        /// Exposes the int Id as an Identity only through the interface.
        /// </summary>
        Identity IIdentifiable.Id => this.Id.ToIdentity();

        #endregion

        #region Dependency

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Forwarding happens only here, so a TransitionAction assigned after injection does
            // not receive the repository.
            if (this.TransitionAction != null) DependentExtensions.SetRepository(this.TransitionAction, repository);
        }

        #endregion
    }
}
