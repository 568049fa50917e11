namespace Belsavio.DataModels {
	/// <summary>
	/// Matches the values of GalleryMasterType, so the two can be converted by casting.
	/// </summary>
	public enum GalleryItemType {
		FieldBoss = 1,
		Equipment,
		Enhancer,
		Expedition = 4,
	}
}
