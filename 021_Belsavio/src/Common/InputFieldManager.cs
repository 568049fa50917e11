using UnityEngine;

namespace Belsavio.Common
{
    /// <summary>
    /// Sits beside an input field and holds which kind of text it takes.
    /// </summary>
    public class InputFieldManager : MonoBehaviour
    {
        public enum ValidationType
        {
            None,
            Name,
        }

        public ValidationType Validation { get; set; }
    }
}
