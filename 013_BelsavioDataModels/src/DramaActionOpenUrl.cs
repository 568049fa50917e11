/*
 * Stores an open-URL drama action's Duration and two URL strings, one for iOS and one for Android,
 * and exposes them by index to GeneratedCommon serialization. The static constructor registers the
 * three fields at indices 0 to 2. Get and Set handle all three, while GetNumber and SetNumber
 * handle only Duration at index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionOpenUrl : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.OpenUrl;

        public string IosUrl
        {
            get;
            set;
        }

        public string AndroidUrl
        {
            get;
            set;
        }

        public DramaActionOpenUrl()
        {
        }

        public DramaActionOpenUrl(double? duration, string iosUrl, string androidUrl)
        {
            Duration = duration;
            IosUrl = iosUrl;
            AndroidUrl = androidUrl;
        }

        static DramaActionOpenUrl()
        {
            // The iOS and Android URLs take indices 1 and 2; the switch cases below must keep that
            // order.
            TypeRepository.Register(typeof(DramaActionOpenUrl), new MergedChildTypeInfo(typeof(DramaActionOpenUrl), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(string), "ios_url", 1, false), new RecordFieldInfo(typeof(string), "android_url", 2, false) }, 861702792, () => new DramaActionOpenUrl(), 24, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return IosUrl;
                case 2: return AndroidUrl;
            }
            // Any other index returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The URL strings have no numeric form, so indices 1 and 2 give default(Number).
                case 0: return (Number)Duration;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // A null is accepted for either URL, but a non-string value throws
                // InvalidCastException.
                case 1: IosUrl = (string)value; break;
                case 2: AndroidUrl = (string)value; break;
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
