namespace Belsavio.DataModels {
	/// <summary>
	/// Numbered from 1, so Other is 5; the trailing comma allows appending.
	/// </summary>
	public enum ConsumableGroupType {
		None = 0,
		/// <summary>
		/// 出征強化
		/// </summary>
		Combat = 1,
		/// <summary>
		/// 資源収集強化
		/// </summary>
		Resource,
		/// <summary>
		/// 短縮
		/// </summary>
		Shortening,
		/// <summary>
		/// お宝ガチャ
		/// </summary>
		Treasure,
		/// <summary>
		/// その他
		/// </summary>
		Other,
		
	}
}
