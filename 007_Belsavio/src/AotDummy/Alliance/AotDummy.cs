/*
 * Passes new dictionaries of two closed generic types to an empty method, so code that uses these
 * instantiations exists.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace AotDummy.Alliance
{
	/// <summary>
	/// AOT環境向けにジェネリック型の実体化を行うためのダミークラス
	/// </summary>
	public class AotDummy
	{
		public static void Dummy()
		{
			Dummy(new Dictionary<int, UserForAlliance>());
			Dummy(new Dictionary<int, IComparer<UserForAlliance>>());
		}

		private static void Dummy(object x)
		{
		}
	}
}
