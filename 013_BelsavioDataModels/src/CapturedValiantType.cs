namespace Belsavio.DataModels {
	/// <summary>
	/// Values start at 1, so a default zero matches no member and signals an unset type.
	/// </summary>
	public enum CapturedValiantType {
		/// <summary>
		/// 実在
		/// </summary>
		Actual = 1,
		/// <summary>
		/// 仮想
		/// </summary>
		Dummy = 2,
		/// <summary>
		/// 敵バレント
		/// </summary>
		Npc = 3
	}
}
