/*
 * Builds the audio engine on this component's game object once Unity calls Start, with a resource
 * provider rooted at the serialized content path; AudioEngine stays null until then.
 */
using WelneLio.Resource.Unity;
using UnityEngine;

namespace WelneLio.Audio.Unity
{
    public class AudioController
        : MonoBehaviour
    {
        [SerializeField]
        private string _contentRoot = null;
        private string ContentRoot => _contentRoot;

        public AudioEngine AudioEngine { get; private set; }

        // Use this for initialization
        void Start()
        {
            var engine = new AudioEngineUnity(gameObject);
            engine.ResourceProvider = new UnityResourcesResourceProvider() {
                RootPath = ContentRoot,
            };
            AudioEngine = engine;
        }
    }
}
