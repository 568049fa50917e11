using UnityEngine;

namespace WelneLio.Audio.Cri
{
    /// <summary>
    /// Puts the CRI audio library on the sound manager object and registers the cue sheets that
    /// ship in the app bundle, each under its own file path.
    /// </summary>
    public static class CriAtomInitializer
    {
        public static void AddCriAtom(GameObject root, string[] embeddedFiles)
        {
            if (root.GetComponent<CriAtom>() == null)
            {
                root.AddComponent<CriAtom>();
            }
            foreach (var file in embeddedFiles)
            {
                CriAtom.AddCueSheet(file, file, null);
            }
        }
    }
}
