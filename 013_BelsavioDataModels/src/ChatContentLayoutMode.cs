namespace Belsavio.DataModels {
	/// <summary>
	/// Members are implicitly numbered from zero in this order, so inserting one shifts every later
	/// value.
	/// </summary>
	public enum ChatContentLayoutMode {
		/// <summary>
		/// 自
		/// </summary>
		Self,
		/// <summary>
		/// 通報
		/// </summary>
		Report,
		/// <summary>
		/// 他
		/// </summary>
		Other
	}
}
