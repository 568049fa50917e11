namespace Belsavio
{
    public static class StringExtensions
    {
        /// <summary>
        /// 2文字のテキストの文字間に自動でスペースを入れる。2文字は幅 width の両端に置かれ、
        /// 例えば "確認" は width 10 で "確        認" になる。2文字以外のテキストはそのまま返す。
        /// </summary>
        public static string InsertAutoSpacing(this string value, int width = 10)
        {
            if (value == null || value.Length != 2 || width <= 2)
            {
                return value;
            }
            return value[0] + new string(' ', width - 2) + value[1];
        }
    }
}
