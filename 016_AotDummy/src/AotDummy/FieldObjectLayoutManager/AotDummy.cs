/*
 * Dummy() creates empty dictionaries keyed by int and empty arrays projected to their Id values,
 * over a fixed set of data types, and passes each to an overload that does nothing. These generic
 * types and Select/ToArray calls are thereby referenced in code, while no data is kept or read.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace AotDummy.FieldObjectLayoutManager
{
	/// <summary>
	/// Dictionary内で使うクラスが一つもないので、プロジェクトで使うクラス全部渡してあげる
	/// </summary>
	public class AotDummy
	{
		public static void Dummy()
		{
			Dummy(new Dictionary<int, Belsavio.Field.DataModels.FieldObject>());
			Dummy(new Dictionary<int, Belsavio.Field.DataModels.JobObject>());
			Dummy(new Dictionary<int, Belsavio.Field.DataModels.FieldDetailObject>());
			Dummy(new Dictionary<int, Belsavio.DataModels.FieldDetail>());
			Dummy(new Dictionary<int, Belsavio.DataModels.Job>());
			Dummy(new Dictionary<int, Belsavio.DataModels.JobMarch>());
			
			// Select over an empty array never runs its lambda, so Id is never read and ToArray
			// yields an empty array.
			Dummy(new IIdentifiable[0].Select(x => x.Id).ToArray());
			Dummy(new Belsavio.Field.DataModels.FieldObject[0].Select(x => x.Id).ToArray());
			Dummy(new Belsavio.Field.DataModels.JobObject[0].Select(x => x.Id).ToArray());
		}


		private static void Dummy(object x)
		{
		}
	}
}
