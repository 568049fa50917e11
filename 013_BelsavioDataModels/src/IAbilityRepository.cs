namespace Belsavio.DataModels {
	/// <summary>
	/// Represents a class to return the valiant's abilities and the abilities of the current company.
	/// </summary>
	public interface IAbilityRepository {
		/// <summary>
		/// Abilities held in an indexed dictionary, resolved against the master repository.
		/// </summary>
		IndexedDictionary Abilities { get; }
		MasterRepository MasterRepository { get; }
	}
}
