using UnityEngine;

namespace Belsavio.Pages
{
    /// <summary>
    /// The scene's return gesture area; the scene holds it and calls nothing on it.
    /// </summary>
    public class ReturnGestureHandler : MonoBehaviour
    {
    }
}
