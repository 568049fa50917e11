using UnityEngine;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The outline effect of a text; the dialogs only switch it on and off.
    /// </summary>
    public class GradientOutline : MonoBehaviour
    {
    }
}
