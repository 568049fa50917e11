/*
 * Returns LotteryRewardDisplayMaster records as a one-field record. The static constructor
 * registers "masters" at index 0 and passes New as the factory for empty instances, and Get and
 * Set read and write that index. Elements passed to the constructor are deep-cloned, and a
 * MasterRepository given through SetRepository is kept and pushed down to the array's elements.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetLotteryRewardDisplayMastersResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public LotteryRewardDisplayMaster[] Masters{ get; set;}

		public GetLotteryRewardDisplayMastersResponse () {}
		public GetLotteryRewardDisplayMastersResponse (System.Collections.Generic.IEnumerable<LotteryRewardDisplayMaster> masters)
		{
			if (masters != null)
			Masters = masters.Select (a => a.DeepClone ()).ToArray ();
		}
		/// <summary>
		/// Chains to the sequence constructor, so the copy owns clones of x's elements rather than
		/// sharing x's array.
		/// </summary>
		public GetLotteryRewardDisplayMastersResponse (GetLotteryRewardDisplayMastersResponse x)
		: this (x.Masters)
		{}

		static GetLotteryRewardDisplayMastersResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetLotteryRewardDisplayMastersResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetLotteryRewardDisplayMastersResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(LotteryRewardDisplayMaster[]), "masters", 0),
				},
				-1898374396,
				New,
				null
			));
		}
		static GetLotteryRewardDisplayMastersResponse New ()
		{
			return new GetLotteryRewardDisplayMastersResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Masters;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Masters = (LotteryRewardDisplayMaster[])value; break;
			}
		}
		/// <summary>
		/// The stored field is set before forwarding. If Masters is null, only the field changes.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Masters != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Masters, repository);
		}
	}
}
