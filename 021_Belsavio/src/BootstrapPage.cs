/*
 * Starts the app by loading the scene named "_Base" in Unity's default single mode, which unloads
 * the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Belsavio
{
    /// <summary>
    /// 起点画面。
    /// </summary>
    public class BootstrapPage : MonoBehaviour
    {
        private void Start()
        {
            SceneManager.LoadScene("_Base");
        }
    }
}
