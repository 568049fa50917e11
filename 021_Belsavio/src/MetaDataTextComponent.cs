using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// On an effect: its text shows the message it is given.
    /// </summary>
    public class MetaDataTextComponent : MonoBehaviour
    {
        string _message;

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                var text = GetComponent<Text>();
                if (text != null)
                    text.text = value;
            }
        }
    }
}
