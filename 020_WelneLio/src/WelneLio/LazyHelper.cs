/*
 * Fills a null reference field with a new instance on demand and returns it.
 */
namespace WelneLio
{
    public static class LazyHelper
    {
        public static T Get<T>(ref T field) where T : class, new()
        {
            if (field == null)
                field = new T();
            return field;
        }
    }
}
