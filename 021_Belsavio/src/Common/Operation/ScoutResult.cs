namespace Belsavio.Common.Operation
{
	/// <summary>
	/// The outcome of OperationScoutDialogModel.ExecuteFieldAttackAsync.
	/// </summary>
	public struct ScoutResult
	{
		public ScoutResult(ScoutType type)
		{
			Type = type;
		}

		public ScoutType Type { get; }
	}
}
