// Stand-in for the CRIWARE movie player: no movie is decoded or shown; a started movie has ended at once.
using UnityEngine;

namespace CriMana
{
    public class Player
    {
        public enum Status { Stop, PlayEnd }

        public enum SetMode { New }

        public Status status { get; private set; }

        public void SetVolume(float volume) { }

        public void SetFile(object binder, string moviePath, SetMode setMode) { }

        public void Start() { status = Status.PlayEnd; }

        public void Stop() { status = Status.Stop; }
    }
}

public class CriManaMovieControllerForUI : MonoBehaviour
{
    public CriMana.Player player { get; } = new CriMana.Player();
}
