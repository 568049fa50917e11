namespace Belsavio.DataModels {
	/// <summary>
	/// Numbering starts at 1, so zero is not a valid chat type.
	/// </summary>
	public enum ChatType {
		/// <summary>
		/// 世界
		/// </summary>
		World = 1,
		/// <summary>
		/// 同盟
		/// </summary>
		Alliance,
		/// <summary>
		/// 同じグループ
		/// </summary>
		Group,
		/// <summary>
		/// The chat of the field the player stands on.
		/// </summary>
		Field
	}
}
