namespace Belsavio.Common.Operation
{
	/// <summary>
	/// How a scout asked from a field cell came out.
	/// </summary>
	public enum ScoutType
	{
		Success,
		Failure,
		InsufficientSuccess,
		PowerFailure,
		InvalidTargetUser,
		InvalidTargetType,
	}
}
