/*
 * Represents the announcement-detail action kind, carrying one int announcement id at index 0. It
 * re-lists the record and dependency interfaces, so calls made through those interfaces reach its
 * own explicit implementations instead of the base's empty ones. The static constructor registers
 * it with TypeRepository as a child type, and the id is exposed through both the boxed and the
 * numeric accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    using Disc = TransitionActionType;
    public class TransitionActionAnnouncementDetail : TransitionAction, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override TransitionActionType Discriminator => Disc.AnnouncementDetail;

        public int AnnouncementId { get; set; }

        public TransitionActionAnnouncementDetail()
        {
        }

        public TransitionActionAnnouncementDetail(int announcementId)
        {
            AnnouncementId = announcementId;
        }

        static TransitionActionAnnouncementDetail()
        {
            TypeRepository.Register(typeof(TransitionActionAnnouncementDetail), new MergedChildTypeInfo(typeof(TransitionActionAnnouncementDetail), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "announcement_id", 0, true) }, -1707289833, () => new TransitionActionAnnouncementDetail(), 4));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AnnouncementId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return AnnouncementId;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing to int: a null value throws NullReferenceException and a boxed long or
                // other type throws InvalidCastException.
                case 0: AnnouncementId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: AnnouncementId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Writes the base's protected _masters field, so the base's MasterRepository property
            // sees the same repository.
            _masters = repository;
        }
    }
}
