/*
 * A concrete shop lineup item view model that adds nothing to its base and passes the model
 * through.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio
{
	/// <summary>
	/// ショップラインナップ商品アイテムのViewモデル
	/// </summary>
	public class ConsumableContentModel : ConsumableContentModelBase
	{
		public ConsumableContentModel(ConsumableModel model) :
			base(model)
		{
		}
	}
}
