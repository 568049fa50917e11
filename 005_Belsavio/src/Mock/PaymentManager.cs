/*
 * Simulates in-app purchases against a list of SKU group masters, crediting coins and rewards to
 * the shared sync difference buffer. An optional age-based spending cap is set by SetBirthDate and
 * lowered by each Buy. Buy also lowers a group's purchase count, which SkuGroups uses to hide
 * exhausted groups.
 */
using System;
using System.Linq;

using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
	internal class PaymentManager
	{
		private readonly SyncDifferenceBuffer _syncDifferenceBuffer;

		private SkuGroupMaster[] SkuGroupMasters { get; }

		public PaymentManager(SyncDifferenceBuffer syncDifferenceBuffer, SkuGroupMaster[] skuGroupMasters)
		{
			_syncDifferenceBuffer = syncDifferenceBuffer;
			SkuGroupMasters = skuGroupMasters;
		}
		/// <summary>
		/// Rebuilt on each access; a null MaxPurchaseCount means no limit, and a count of 0 hides
		/// the group.
		/// </summary>
		public SkuGroup[] SkuGroups => SkuGroupMasters.Where(x => !x.MaxPurchaseCount.HasValue || x.MaxPurchaseCount > 0).Select(x => x.ToGroup()).ToArray();

		public bool IsBirthDateUnregistered { get; set; }
		public int? RemainingValue { get; private set; }
		public int? LimitValue { get; private set; }
		public RecommendedSkuItem RecommendedSkuItem
		{
			get
			{
				var recommendGroup = SkuGroups.FirstOrDefault(x => x.IsRecommended == true);
				return recommendGroup != null ? new RecommendedSkuItem(recommendGroup, 1, null, null) : null;
			}
		}

		public bool Buy(int skuId)
		{
			// Groups are searched in array order, so the first group holding the id is charged.
			foreach (var skuGroupMaster in SkuGroupMasters)
			{
				var targetSku = skuGroupMaster.Items.FirstOrDefault(x => x.Id == skuId);
				if (targetSku == null)
				{
					continue;
				}
				_syncDifferenceBuffer.AddPoint(ParameterCode.ChargeCoin, targetSku.Value);
				if (RemainingValue != null)
				{
					// Clamped at zero, e.g. 3000 remaining and a 5000 purchase leaves 0.
					if (targetSku.Value > RemainingValue)
						RemainingValue = 0;
					else
						RemainingValue = RemainingValue - targetSku.Value;
				}
				if (skuGroupMaster.MaxPurchaseCount.HasValue && skuGroupMaster.MaxPurchaseCount.Value > 0)
				{
					--skuGroupMaster.MaxPurchaseCount;
				}
				_syncDifferenceBuffer.Receive(targetSku.Rewards);
				return true;
			}
			return false;
		}
		public void SetBirthDate(DateTime dt)
		{
			// Age is the difference of calendar years only; month and day are ignored.
			var age = DateTime.Now.Year - dt.Year;
			if (age < 14)
				RemainingValue = 3000;
			else if (age < 18)
				RemainingValue = 10000;
			else if (age < 20)
				RemainingValue = 50000;
			else RemainingValue = null;
			LimitValue = RemainingValue;
			IsBirthDateUnregistered = false;
		}
		public PaymentInfo ToPaymentInfo()
		{
			return new PaymentInfo(IsBirthDateUnregistered, RemainingValue);
		}
	}
}
