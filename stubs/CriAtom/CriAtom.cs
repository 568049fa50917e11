// Stand-in for the CRIWARE audio library (CriAtom / ADX2): silent; cue sheets hold no cues, and a started cue has ended at once.
using System.Collections.Generic;
using UnityEngine;

public class CriAtom : MonoBehaviour
{
    static readonly Dictionary<string, CriAtomCueSheet> _cueSheets = new Dictionary<string, CriAtomCueSheet>();

    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, GameObject dummy = null)
    {
        var sheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile, acb = CriAtomExAcb.LoadAcbFile(null, acbFile, awbFile) };
        _cueSheets[name] = sheet;
        return sheet;
    }
}

public class CriAtomCueSheet
{
    public string name;
    public string acbFile;
    public string awbFile;
    public CriAtomExAcb acb;
}

public class CriAtomExAcb
{
    public string Path { get; private set; }

    public static CriAtomExAcb LoadAcbFile(object binder, string acbPath, string awbPath) => new CriAtomExAcb { Path = acbPath };

    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info)
    {
        info = new CriAtomEx.CueInfo();
        return false;
    }

    public bool GetWaveFormInfo(string cueName, out CriAtomEx.WaveformInfo info)
    {
        info = new CriAtomEx.WaveformInfo();
        return false;
    }

    public void Dispose() { }
}

public static class CriAtomEx
{
    public struct CueInfo
    {
        public long length;
    }

    public struct WaveformInfo
    {
        public int numChannels;
        public long numSamples;
    }
}

public struct CriAtomExPlayback
{
}

public class CriAtomExPlayer
{
    public enum Status { Stop, Prep, Playing, PlayEnd, Error }

    Status _status = Status.Stop;

    public void SetCue(CriAtomExAcb acb, string name) { }

    public void SetVolume(float volume) { }

    public CriAtomExPlayback Start()
    {
        // Jumps straight to PlayEnd, while the real CRI player passes through Prep and Playing
        // first, so code polling for the end finishes at once here.
        _status = Status.PlayEnd;
        return new CriAtomExPlayback();
    }

    public void Stop() { _status = Status.Stop; }

    public Status GetStatus() => _status;

    public void Dispose() { }
}
