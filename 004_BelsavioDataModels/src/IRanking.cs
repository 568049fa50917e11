using System;


namespace Belsavio.DataModels
{
    /// <summary>
    /// ランキングのリストを表示するために必要なパラメータを持つオブジェクトを識別します。
    /// </summary>
    public interface IRanking
    {
        /// <summary>
        /// ポイントを取得します。
        /// </summary>
        string Point
        {
            // Point is a string so each ranking type can format its own value; see HasPointSuffix.
            get;
        }

        /// <summary>
        /// ランク（順位）を取得します。
        /// </summary>
        int Rank
        {
            get;
        }

        /// <summary>
        /// アライアンスを取得します。
        /// </summary>
        AllianceSummary Alliance
        {
            get;
        }

        /// <summary>
        /// 都市名、アライアンス名を取得します。
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// アイコン番号を取得します。
        /// </summary>
        int? ImageId
        {
            get;
        }

        /// <summary>
        /// 自分であるかどうか
        /// </summary>
        bool IsSelf
        {
            get;
        }

        /// <summary>
        /// Ranking category this entry belongs to.
        /// </summary>
        RankingType Type
        {
            get;
        }

        /// <summary>
        /// Whether a unit suffix is shown after Point.
        /// </summary>
        bool HasPointSuffix
        {
            get;
        }

        /// <summary>
        /// Underlying user behind the entry.
        /// </summary>
        IUser User
        {
            get;
        }
    }
}
