/*
 * Subclasses WwwHttpClient without adding or overriding any behaviour.
 */
using UnityEngine;

namespace Belsavio.Http
{
    public class GameHttpClient : WwwHttpClient
    {
        /// <summary>
        /// Body is empty, so construction only runs the base parameterless constructor.
        /// </summary>
        public GameHttpClient()
        {
        }
    }
}
