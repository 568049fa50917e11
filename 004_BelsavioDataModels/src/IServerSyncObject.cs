namespace Belsavio.DataModels
{
	/// <summary>
	/// サーバー同期済みオブジェクトを表します。
	/// </summary>
	public interface IServerSyncObject
	{
		/// <summary>
		/// サーバー上の追加が確定している場合は true。
		/// </summary>
		bool IsAddedOnServer { get; set; }

		/// <summary>
		/// サーバー上の削除が確定している場合は true。
		/// </summary>
		bool IsRemovedOnServer { get; set; }

		/// <summary>
		/// サーバー上の更新が確定している場合は true。
		/// </summary>
		bool IsUpdatedOnServer { get; set; }
	}
}
