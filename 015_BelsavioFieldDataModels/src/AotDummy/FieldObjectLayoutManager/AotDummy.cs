/*
 * Creates empty int-keyed dictionaries of the field data types and runs Select and ToArray over
 * empty arrays, so that these generic types and LINQ methods are referenced in code. Every value
 * is passed to Dummy(object), so nothing is stored or changed.
 */
using WelneLio.Inventories;
using Belsavio.Field.DataModels;
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;

namespace AotDummy.FieldObjectLayoutManager
{
    /// <summary>
    /// Aot警告防止用
    /// </summary>
    public class AotDummy
    {
        public static void Dummy()
        {
            Dummy(new Dictionary<int, FieldObject>());
            Dummy(new Dictionary<int, JobObject>());
            Dummy(new Dictionary<int, FieldDetailObject>());
            Dummy(new Dictionary<int, Belsavio.DataModels.FieldDetail>());
            Dummy(new Dictionary<int, Belsavio.DataModels.Job>());
            Dummy(new Dictionary<int, Belsavio.DataModels.JobMarch>());


            Dummy(new IIdentifiable[0].Select(x => x.Id).ToArray());
            Dummy(new FieldObject[0].Select(x => x.Id).ToArray());
            Dummy(new JobObject[0].Select(x => x.Id).ToArray());
        }

        /// <summary>
        /// Accepts any object and does nothing with it; it only gives the calls above a target.
        /// </summary>
        private static void Dummy(object x)
        {

        }
    }
}
