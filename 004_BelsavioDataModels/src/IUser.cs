namespace Belsavio.DataModels
{
    /// <summary>
    /// 都市を識別します。
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// 都市の ID を返します。
        /// </summary>
        int Id
        {
            // Id of the user's city.
            get;
        }

        /// <summary>
        /// 都市のアイコン番号を返します。
        /// </summary>
        int ImageId
        {
            get;
        }

        /// <summary>
        /// 名前を返します。
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// アライアンスの概要を返します。所属していない場合は <see langword="null" /> です。
        /// </summary>
        AllianceSummary AllianceSummary
        {
            // Null when the user belongs to no alliance; HasAlliance reports the same without a
            // null check.
            get;
        }

        /// <summary>
        /// 所属しているアライアンスのメンバーシップを返します。
        /// </summary>
        AllianceMembership AllianceMembership
        {
            get;
        }

        /// <summary>
        /// アライアンスに所属しているかどうかを返します。
        /// </summary>
        bool HasAlliance
        {
            get;
        }

        /// <summary>
        /// 行政官の画像IDを返します。
        /// </summary>
        int? AssignmentImageId
        {
            // Null when no administrator image is set.
            get;
        }

        bool IsAnyUser
        {
            get;
        }

        /// <summary>
        /// 自分との関係を取得します。
        /// </summary>
        UserRelationship Relationship
        {
            get;
        }

        /// <summary>
        /// ユーザーが現在滞在しているワールドのIDを取得します。
        /// </summary>
        int PresentWorldId
        {
            // Can differ from HomeWorldId while the user stays in another world.
            get;
        }

        /// <summary>
        /// ユーザーの本拠地ワールドのIDを取得します。
        /// </summary>
        int HomeWorldId
        {
            get;
        }
    }
}
