namespace Belsavio.DataModels
{
	/// <summary>
	/// Base of the records that carry neither an id nor a name (CrystalCastleEmpty).
	/// </summary>
	public abstract class NonIdNamed
	{
	}
}
