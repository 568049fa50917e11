namespace Belsavio.DataModels {
	/// <summary>
	/// Explicit values; Inactive is zero and the default.
	/// </summary>
	public enum HeroStatusType {
		Inactive = 0,
		Active = 1,
		Dead = 2,
		Captured = 3,
		Sealed = 4,
		// Client-side states the hero pages name; the server sends none of them.
		InPeriodTask = 5,
		Selling = 6,
		Collapse = 7
	}
}
