/*
 * Wraps a Unity Button. A click plays the configured sound effect and then publishes through
 * _Click, and left-button presses and releases publish through _Press. The Button and the first
 * child Text are looked up on first access and cached. Bound string data becomes the label through
 * Label, which applies auto spacing. The Interactable setter greys out the target graphic and
 * label by hand only when the button does not use color-tint transitions.
 */
using System.Linq;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// Buttonに対する汎用的な処理が格納されているクラス
    /// </summary>
    [RequireComponent(typeof(Button))]
    [DataContextType(typeof(string))]
    public partial class CommonButton : CommonView, IDramaFocusUI, IDataContextType, IPointerDownHandler, IPointerUpHandler, ResourceModel.IAudioConsumer
    {
        /// <summary>
        /// This matches the DataContextType attribute, so bound data is expected to be a string.
        /// </summary>
        System.Type IDataContextType.DataContextType => typeof(string);

        public string Name { get; set; }

        /// <summary>
        /// The default is OkSmall, and the click listener registered in AwakeInternal plays it.
        /// </summary>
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
                // 初回参照時に設定される
                if (_text == null)
                {
                    // Passing true includes inactive children, so a disabled Text can still be
                    // found. If there is none, _text stays null and the search repeats on the next
                    // access.
                    var texts = GetComponentsInChildren<Text>(true);
                    if (texts.Any())
                    {
                        _text = texts[0];
                    }
                }
                return _text;
            }
        }

        Text _text;

        public Button UIButton
        {
            get
            {
                // 初回参照時に設定される
                if (_uiButton == null)
                {
                    _uiButton = GetComponent<Button>();
                }
                return _uiButton;
            }
        }

        private Button _uiButton;

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                // Only left-button events are forwarded, so right or middle clicks never report a
                // press state.
                _Press.OnNext(this, true);
            }
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                _Press.OnNext(this, false);
            }
        }

        protected override void AwakeInternal()
        {
            // The sound plays before Click subscribers are notified.
            UIButton.onClick.AddListener(() =>
            {
                // 可動時の処理
                this.Play(Sound, EnsembleMode.OneShot);
                _Click.OnNext(this);
            });
        }

        /// <summary>
        /// SetData(string) in the other partial calls this. When the button has no child Text, the
        /// data is dropped.
        /// </summary>
        void OnDataInitialized(string data)
        {
            // 各Getterの直参照を防ぐ
            if (Label != null)
            {
                // Labelのセット時に2文字間の自動スペースを適応する
                Label = data;
            }
        }

        public string Label
        {
            get
            {
                return Text != null ? Text.text : null;
            }
            set
            {
                // Assigning does nothing when there is no child Text. Otherwise the value goes
                // through InsertAutoSpacing with 10 before it is displayed.
                if (Label != null)
                {
                    // Labelのセット時に2文字間の自動スペースを適応する
                    Text.text = value.InsertAutoSpacing(10);
                }
            }
        }

        public bool Interactable
        {
            get
            {
                return UIButton.interactable;
            }
            set
            {
                UIButton.interactable = value;

                // With ColorTint the Button tints its own target graphic, so manual tinting
                // happens only for other transition modes. The target graphic and the label go
                // white when enabled and gray when disabled.
                if (UIButton.transition != Selectable.Transition.ColorTint)
                {
                    if (UIButton.targetGraphic != null)
                    {
                        SetColor(UIButton.targetGraphic, value ? Color.white : Color.gray);
                    }
                    // 各Getterの直参照を防ぐ
                    if (Text != null)
                    {
                        SetColor(Text, value ? Color.white : Color.gray);
                    }
                }
            }
        }

        void SetColor(Graphic graphic, Color color)
        {
            // A zero duration applies the color at once, and passing false for useAlpha keeps the
            // graphic's current alpha.
            graphic.CrossFadeColor(color, 0f, false, false);
        }
    }
}
