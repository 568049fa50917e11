/*
 * Reads an input field's text as an int.
 */
using UnityEngine.UI;

namespace Belsavio
{
    public static class InputFieldExtensions
    {
        /// <summary>
        /// 入力された数値を返す。数値として読めないテキストは defaultValue になる。
        /// </summary>
        public static int ParseInt(this InputField inputField, int defaultValue = 0)
        {
            int value;
            // Empty text, non-digit text or a number beyond int's range all make TryParse fail, so
            // defaultValue is returned.
            return int.TryParse(inputField.text, out value) ? value : defaultValue;
        }
    }
}
