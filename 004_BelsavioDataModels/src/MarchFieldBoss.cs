/*
 * Describes a march request that carries an array of valiant ids, a PositionIndex destination and
 * a WithAdditional flag. The request is registered with TypeRepository under indexes 0 to 2, and
 * those indexes are read or written through IRecordAccessor.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class MarchFieldBossRequest : IRecordAccessor
	{
		public int[] ValiantIds { get; set; }
		public Belsavio.DataModels.PositionIndex Destination { get; set; }
		public bool WithAdditional { get; set; }

		public MarchFieldBossRequest()
		{
		}

		/// <summary>
		/// ToArray copies any sequence, such as a List&lt;int&gt; or another request's array, into
		/// a new array, so later changes to the source do not reach ValiantIds. A null sequence
		/// leaves ValiantIds null.
		/// </summary>
		public MarchFieldBossRequest(IEnumerable<int> valiantIds, Belsavio.DataModels.PositionIndex destination, bool withAdditional)
		{
			if (valiantIds != null) this.ValiantIds = valiantIds.ToArray();
			this.Destination = destination;
			this.WithAdditional = withAdditional;
		}

		/// <summary>
		/// Throws NullReferenceException on a null x. The id array is copied by ToArray in the
		/// chained constructor.
		/// </summary>
		public MarchFieldBossRequest(MarchFieldBossRequest x) : this(x.ValiantIds, x.Destination, x.WithAdditional) { }

		static MarchFieldBossRequest()
		{
			TypeRepository.Register(typeof(MarchFieldBossRequest), new ComplexTypeInfo(typeof(MarchFieldBossRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int[]), "valiant_ids", 0),
				new RecordFieldInfo(typeof(Belsavio.DataModels.PositionIndex), "destination", 1),
				new RecordFieldInfo(typeof(bool), "with_additional", 2),
			}, -872903077, () => new MarchFieldBossRequest(), null));
		}

		private static MarchFieldBossRequest New()
		{
			return new MarchFieldBossRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.ValiantIds;
				case 1: return this.Destination;
				case 2: return this.WithAdditional;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Stores the given array itself. Unlike the constructor, this leaves the caller
				// and the request sharing the same array.
				case 0: this.ValiantIds = (int[])value; break;
				case 1: this.Destination = (Belsavio.DataModels.PositionIndex)value; break;
				// Set(2, null) throws NullReferenceException, because null cannot be unboxed to
				// bool.
				case 2: this.WithAdditional = (bool)value; break;
			}
		}
	}

}
