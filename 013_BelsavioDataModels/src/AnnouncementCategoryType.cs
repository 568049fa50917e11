namespace Belsavio.DataModels
{
	/// <summary>
	/// お知らせのカテゴリ(値はサーバーが決める)
	/// </summary>
	public enum AnnouncementCategoryType
	{
	}
}
