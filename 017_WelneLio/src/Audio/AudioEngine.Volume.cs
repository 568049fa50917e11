/*
 * Holds the engine volume, which starts at 1, and publishes each assigned value through
 * VolumeChanged. The setter stores the value first and then calls the overridable OnVolumeChanged,
 * which emits it even when it is unchanged.
 */
using System;
using System.Reactive.Subjects;

namespace WelneLio.Audio;

/// <summary>
/// オーディオエンジンの基本コンポーネント
/// </summary>
public abstract partial class AudioEngine
{
    private float _volume = 1f;
    private Subject<float> _volumeChanged = new ();

    /// <summary>
    /// オーディオエンジンのボリューム
    /// </summary>
    public float Volume
    {
        get => _volume;
        set
        {
            _volume = value;
            OnVolumeChanged();
        }
    }

    /// <summary>
    /// オーディオエンジンのボリュームが変更された際に通知する
    /// </summary>
    public IObservable<float> VolumeChanged => _volumeChanged;

    /// <summary>
    /// ボリュームが変更された際に呼ばれる
    /// </summary>
    protected virtual void OnVolumeChanged()
    {
        _volumeChanged.OnNext(Volume);
    }
}
