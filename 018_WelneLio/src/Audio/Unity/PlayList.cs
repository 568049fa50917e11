/*
 * Inspector-built play list whose name is its game object's name and whose category comes from a
 * serialized enum mapped to AudioCategories; two play lists are equal when name and category
 * match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WelneLio.Audio.Unity
{
    public class PlayList
        : MonoBehaviour, IPlayList
    {
        public string Name => gameObject.name;

        [SerializeField]
        private AudioCategoriesUnity _category = AudioCategoriesUnity.Default;
        public AudioCategory Category
        {
            get
            {
                switch(_category)
                {
                    case AudioCategoriesUnity.Default:
                        return AudioCategories.Default;
                    case AudioCategoriesUnity.Bgm:
                        return AudioCategories.Bgm;
                    case AudioCategoriesUnity.SoundEffect:
                        return AudioCategories.SoundEffect;
                    // A serialized value outside the three enum members lands here.
                    default:
                        throw new ArgumentException();
                }
            }
        }

        [SerializeField]
        private Track[] _tracks = null;
        public IEnumerable<ITrack> Tracks => _tracks;

	    public bool Equals(IPlayList value) => (Name == value.Name)
                                               && Category == value.Category;
    }

    internal enum AudioCategoriesUnity
    { 
        Default,
        Bgm,
        SoundEffect,
    }
}
