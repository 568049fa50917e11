namespace Belsavio.DataModels {
	/// <summary>
	/// Numeric values are fixed, so stored or transmitted codes depend on members keeping their
	/// current position.
	/// </summary>
	public enum CapturedValiantExecutionType {
		/// <summary>
		/// 返還
		/// </summary>
		Relase = 0,
		/// <summary>
		/// 封印
		/// </summary>
		Seal,
		/// <summary>
		/// 消失
		/// </summary>
		Disappear
	}
}
