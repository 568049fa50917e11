/*
 * Stores a hide-arrow drama action's Duration and Focus, and exposes them by index to
 * GeneratedCommon serialization. It also takes a MasterRepository through IDependent and forwards
 * it to Focus. Get and Set handle both indices, but only Duration has a numeric form, so GetNumber
 * and SetNumber handle index 0 alone.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionHideArrow : DramaAction, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DramaActionType Discriminator => DramaActionType.HideArrow;

        public DramaFocus Focus
        {
            get;
            set;
        }

        public DramaActionHideArrow()
        {
        }

        public DramaActionHideArrow(double? duration, DramaFocus focus)
        {
            Duration = duration;
            Focus = focus;
        }

        static DramaActionHideArrow()
        {
            // The indices here must match the switch cases below.
            TypeRepository.Register(typeof(DramaActionHideArrow), new MergedChildTypeInfo(typeof(DramaActionHideArrow), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(DramaFocus), "focus", 1, false) }, 1172890785, () => new DramaActionHideArrow(), 5, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return Focus;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // Focus has no numeric form, so index 1 falls through to default(Number).
                case 0: return (Number)Duration;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // Replacing Focus after SetRepository has run leaves the new object without the
                // repository until SetRepository is called again.
                case 1: Focus = (DramaFocus)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is stored first, then passed down to Focus when one is present; a
            // null Focus is skipped instead of being dereferenced.
            if (Focus != null) DependentExtensions.SetRepository<MasterRepository>(Focus, repository);
        }
    }
}
