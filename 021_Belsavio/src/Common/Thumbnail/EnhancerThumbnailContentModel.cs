/*
 * Thumbnail model for one enhancer: it takes the quantity from the enhancer and works out which
 * quest badge mode to show.
 */
namespace Belsavio.Common.Thumbnail
{
	/// <summary>
	/// エンハンサー専用のサムネイルモデル
	/// </summary>
	public class EnhancerThumbnailContentModel : ThumbnailContentModelBase
	{
		/// <summary>
		/// Reads enhancer.Quantity for the base constructor, so the enhancer must not be null.
		/// </summary>
		public EnhancerThumbnailContentModel(DataModels.Enhancer enhancer, DataModels.QuantityDisplayMode displayMode = DataModels.QuantityDisplayMode.Quantity, 
			bool navigatedFromEmptySlot = false, bool isAlwaysShowQuantity = false)
			: base(displayMode, enhancer.Quantity)
		{
			Enhancer = enhancer;
			QuestMode = GetQuestMode(enhancer, navigatedFromEmptySlot);
			IsAlwaysShowQuantity = isAlwaysShowQuantity;
		}

		public DataModels.Enhancer Enhancer { get; private set; }
		public QuestDisplayMode QuestMode { get; private set; }
		public bool IsAlwaysShowQuantity { get; private set; }

		/// <summary>
		/// Precedence: opening from an empty slot always gives AddEquipment; otherwise the
		/// unequipped combine info decides, Upgrade if it reports enough, and None when it is
		/// missing or not enough.
		/// </summary>
		static QuestDisplayMode GetQuestMode(DataModels.Enhancer enhancer, bool navigatedFromEmptySlot)
		{
			if (navigatedFromEmptySlot)
			{
				return QuestDisplayMode.AddEquipment;
			}
			var combineInfo = enhancer.GetCombineInfo(isEquiped: false);
			var isEnough = combineInfo?.IsEnough ?? false;
			if (isEnough)
			{
				return QuestDisplayMode.Upgrade;
			}

			return QuestDisplayMode.None;
		}

		/// <summary> クエスト表示モード </summary>
		public enum QuestDisplayMode
		{
			/// <summary> 非表示 </summary>
			None,
			/// <summary> アップグレード可能表示 </summary>
			Upgrade,
			/// <summary> エンハンサー装着スロット追加可能表示 </summary>
			AddEquipment
		}
	}
}
