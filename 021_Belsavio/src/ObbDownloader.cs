/*
 * FetchOBB returns true without fetching anything, and the constructor does nothing.
 */
using UnityEngine;

using Belsavio;
using Belsavio.Platforms;

public class ObbDownloader
{
    private const bool IsSpritApk = false;

    public ObbDownloader()
    {
    }

    public static bool FetchOBB()
    {
        return true;
    }
}
