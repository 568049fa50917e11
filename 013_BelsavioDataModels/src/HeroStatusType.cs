namespace Belsavio.DataModels {
	/// <summary>
	/// Explicit values; Inactive is zero and the default.
	/// </summary>
	public enum HeroStatusType {
		Inactive = 0,
		Active = 1,
		Dead = 2,
		Captured = 3,
		Sealed = 4
	}
}
