/*
 * View model for a VIP premium item. HasActivatingVip calls the delegate supplied at construction
 * on each get, so the caller's current answer is returned.
 */
using System;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio
{
	/// <summary>
	/// プレミアム使用アイテム(VIP)内容のViewモデル
	/// </summary>
	public class ConsumableUseVipContentModel : ConsumableContentModelBase
	{
		private Func<bool> _hasActivatingVip;
		public bool HasActivatingVip
		{
			get
			{
				return _hasActivatingVip();
			}
		}

		public ConsumableUseVipContentModel(ConsumableModel model, Func<bool> hasActivatingVip) :
			base(model)
		{
			_hasActivatingVip = hasActivatingVip;
		}
	}
}
