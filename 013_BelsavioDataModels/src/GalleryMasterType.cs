namespace Belsavio.DataModels {
	/// <summary>
	/// Kept numerically aligned with GalleryItemType.
	/// </summary>
	public enum GalleryMasterType {
		FieldBoss = 1,
		Equipment,
		Enhancer,
		Expedition = 4,
	}
}
