/*
 * Wraps the Toggle on the same GameObject, exposing its state, its group, its interactivity, a
 * value-change stream and a label taken from the first child Text. Component lookups are lazy and
 * cached. StartInternal wires a click sound and, when no group is assigned, joins the nearest
 * ToggleGroup found upward.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Reactive.Linq;
using UniRx;
using UniRx.Triggers;
using WelneLio.UI.Controls;
using WelneLio;
using WelneLio.Audio;
using Belsavio.ResourceModel;

namespace Belsavio
{
    [RequireComponent(typeof(Toggle))]
    public class CommonToggle : CommonView, IComposite, IToggleContent, IAssetConsumer, IAudioConsumer
    {
        private Text _text;
        private Toggle _uIToggle;

        private IObservable<bool> _isOnChanged;

        private SoundEffectNames _sound = SoundEffectNames.OkSmall;
        public SoundEffectNames Sound
        {
            get { return _sound; }
            set { _sound = value; }
        }

        public Text Text
        {
            get
            {
                // Searches the children, including inactive ones. When none is found the field
                // stays null, and the search runs again on the next access.
                if (_text == null)
                {
                    var ary = GetComponentsInChildren<Text>(true);
                    if (ary.Any())
                        _text = ary[0];
                }

                return _text;
            }
        }

        public Toggle UIToggle
        {
            get { return _uIToggle ?? (_uIToggle = GetComponent<Toggle>()); }
        }

        public bool IsOn
        {
            get { return UIToggle.isOn; }
            set { UIToggle.isOn = value; }
        }

        public ToggleGroup Group
        {
            get
            {
                return UIToggle.group;
            }
            set
            {
                UIToggle.group = value;
            }
        }

        public IObservable<bool> IsOnChanged
        {
            get
            {
                // The observable is built once, but each subscriber gets its own listener on
                // onValueChanged, which forwards every new isOn value.
                return _isOnChanged ??
                    (_isOnChanged = Observable.Create<bool>(e =>
                    {
                        return UIToggle.onValueChanged.AsObservable().Subscribe(isOn => e.OnNext(isOn));
                    }));
            }
        }

        public string Label
        {
            get
            {
                return Text == null ? null : Text.text;
            }
            set
            {
                // Label is null when no child Text exists, so the check skips the write when there
                // is nothing to write to.
                if (Label != null)
                    Text.text = value.InsertAutoSpacing(10);
            }
        }

        public bool Interactable
        {
            get
            {
                return UIToggle.interactable;
            }
            set
            {
                UIToggle.interactable = value;
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            UIToggle.OnPointerClickAsObservable().Subscribe(_ =>
            {
                this.Play(Sound, EnsembleMode.All);
            });

            // A group assigned before start is kept. Otherwise the nearest ToggleGroup on this
            // object or its parents is used, if there is one.
            if (Group == null)
            {
                var g = GetComponentInParent<ToggleGroup>();
                if (g != null)
                {
                    Group = g;
                }
            }
        }
    }
}
