/*
 * Constructs a Material and reads its Id through IIdentifiable and its MasterId, passing each to
 * an empty method, so nothing is computed or kept.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace AotDummy.Material
{
    public class AotDummy
    {
        public static void Dummy()
        {
            var x = new Belsavio.DataModels.Material();
            Dummy((IIdentifiable)x);
            Dummy(x.MasterId);
        }

        static void Dummy(IIdentifiable x)
        {
            Dummy(x.Id.AsInt());
        }

        static void Dummy(int x)
        {
        }
    }
}
