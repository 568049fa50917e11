using System;
using UnityEngine;

namespace Belsavio.Common
{
    /// <summary>
    /// A failure that a view has nothing more to do about: it goes to the log.
    /// </summary>
    public static class Failure
    {
        public static void HandleException(Exception ex)
        {
            Debug.LogException(ex);
        }
    }
}
