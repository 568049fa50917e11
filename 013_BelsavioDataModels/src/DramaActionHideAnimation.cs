/*
 * Stores a hide-animation drama action's inherited Duration and its AnimationId, and exposes both
 * by index 0 and 1 to GeneratedCommon serialization. The static constructor registers the two
 * fields, and the boxed and numeric accessor pairs switch on the same two indices.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionHideAnimation : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.HideAnimation;

        public int AnimationId
        {
            get;
            set;
        }

        public DramaActionHideAnimation()
        {
        }

        public DramaActionHideAnimation(double? duration, int animationId)
        {
            Duration = duration;
            AnimationId = animationId;
        }

        static DramaActionHideAnimation()
        {
            // Field indices 0 and 1 here must match the switch cases below.
            TypeRepository.Register(typeof(DramaActionHideAnimation), new MergedChildTypeInfo(typeof(DramaActionHideAnimation), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(int), "animation_id", 1, true) }, 1452871226, () => new DramaActionHideAnimation(), 15, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return AnimationId;
            }
            // Any other index returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
                // AnimationId is a plain int, so it converts to Number directly, with no enum
                // step.
                case 1: return (Number)AnimationId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // Unboxing requires an exact boxed int, so a null value or a boxed long throws
                // here.
                case 1: AnimationId = (int)value; break;
            }
        }

        /// <summary>
        /// Indices other than 0 and 1 are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: AnimationId = (int)value; break;
            }
        }
    }
}
