namespace Belsavio.DataModels
{
    /// <summary>
    /// メールに含まれるレポートを表します。
    /// </summary>
    public interface IReportMail
    {
        /// <summary>
        /// レポートのIDを返します。
        /// </summary>
        ReportId ReportId
        {
            // Identifies the report this mail belongs to.
            get;
        }

        /// <summary>
        /// 送信元ユーザーの情報を返します。
        /// </summary>
        UserOutline SendUserOutline
        {
            get;
        }

        /// <summary>
        /// 送信先ユーザーの情報を返します。
        /// </summary>
        UserOutline[] ReceiveUserOutlines
        {
            // An array, since one mail can go to several users.
            get;
        }

        /// <summary>
        /// 関係アライアンスを返します。
        /// </summary>
        AllianceOutline AllianceOutline
        {
            get;
        }

        /// <summary>
        /// メールの言語設定を返します。
        /// </summary>
        string LanguageCode
        {
            // Language of the mail text, used as input when translating it.
            get;
        }
    }
}
