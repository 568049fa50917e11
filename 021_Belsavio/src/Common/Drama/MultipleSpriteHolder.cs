using UnityEngine;

namespace Belsavio.Common.Drama
{
    /// <summary>
    /// Holds the sprites of an actor's faces, found by name.
    /// </summary>
    public class MultipleSpriteHolder : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] _sprites = new Sprite[0];

        public Sprite[] GetSprites()
        {
            return _sprites;
        }
    }
}
