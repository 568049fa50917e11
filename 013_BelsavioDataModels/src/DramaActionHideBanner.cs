/*
 * Stores a hide-banner drama action's Duration and BannerName, and exposes them by index to
 * GeneratedCommon serialization. The static constructor registers them at indices 0 and 1. Get and
 * Set handle both, while the numeric GetNumber and SetNumber handle only Duration, because a
 * string has no numeric form here.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionHideBanner : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.HideBanner;

        public string BannerName
        {
            get;
            set;
        }

        public DramaActionHideBanner()
        {
        }

        public DramaActionHideBanner(double? duration, string bannerName)
        {
            Duration = duration;
            BannerName = bannerName;
        }

        static DramaActionHideBanner()
        {
            // These indices must agree with the switch cases below.
            TypeRepository.Register(typeof(DramaActionHideBanner), new MergedChildTypeInfo(typeof(DramaActionHideBanner), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(string), "banner_name", 1, false) }, -1112872395, () => new DramaActionHideBanner(), 28, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return BannerName;
            }
            // Unknown indices return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // Index 1, BannerName, falls through to default(Number).
                case 0: return (Number)Duration;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // A null value passes through unchanged, but a non-string value throws
                // InvalidCastException.
                case 1: BannerName = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
            }
        }
    }
}
