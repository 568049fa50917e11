/*
 * Field-map coordinate search dialog that closes with a PositionIndex? result: a position typed
 * into the X and Y fields, the fixed position of a shortcut button, or null. OnInitialized sets
 * the static labels and the cancel action. SetData then casts the incoming model, and
 * OnDataInitialized wires everything that depends on it: placeholders showing the current
 * position, input filtering, clamping against the world size, the jump action and the shortcut
 * buttons. Shortcut button 0 always targets the model's CrystalCastlePosition, and button i+1
 * targets shortcut entry i, with matching icon images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The result type is nullable so the dialog can close without a position: cancel calls Close()
    /// with no value, and OnJump passes null when neither field parses.
    /// </summary>
    [WelneLio.DataContextType(typeof(FieldSearchDialogModel))]
    public class FieldSearchDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<PositionIndex?>, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Text _titleText = default(Text);

        [SerializeField]
        private List<CommonButton> _shortcutButtons = default(List<CommonButton>);

        /// <summary>
        /// Indexed in step with _shortcutButtons: image 0 shows the central castle or colosseum
        /// icon, and images 1 onward show the boss type of each shortcut entry.
        /// </summary>
        [SerializeField]
        private List<Image> _shortcutIconImages = default(List<Image>);

        /// <summary>
        /// Order is fixed: index 0 is the crystal castle sprite and index 1 the colosseum sprite,
        /// read through the two sprite properties below.
        /// </summary>
        [SerializeField]
        private List<Sprite> _centralIconSprites = default(List<Sprite>);

        [SerializeField]
        private Text _inputMessageText = default(Text);

        [SerializeField]
        private InputField _xInputField = default(InputField);

        [SerializeField]
        private Text _xLabelText = default(Text);

        [SerializeField]
        private InputField _yInputField = default(InputField);

        [SerializeField]
        private Text _yLabelText = default(Text);

        /// <summary>
        /// Order matters: index 0 is Cancel and index 1 is Jump, as read by CancelButton and
        /// JumpButton.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons = default(List<CommonButton>);

        public FieldSearchDialog()
        {
        }

        Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(FieldSearchDialogModel);
            }
        }

        public FieldSearchDialogModel ViewModel
        {
            get
            {
                return (FieldSearchDialogModel)this.DataContext;
            }
        }

        private CommonButton CancelButton
        {
            get
            {
                return _footerButtons[0];
            }
        }

        private CommonButton JumpButton
        {
            get
            {
                return _footerButtons[1];
            }
        }

        private Sprite CrystalCastleIconSprite
        {
            get
            {
                return _centralIconSprites[0];
            }
        }

        private Sprite ColosseumIconSprite
        {
            get
            {
                return _centralIconSprites[1];
            }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            this._titleText.text = ScriptLocalization.TermDefinition_FieldSearchDialog.SearchCoordinate;
            this._xLabelText.text = "ｘ:";
            this._yLabelText.text = "ｙ:";
            this._inputMessageText.text = ScriptLocalization.TermDefinition_FieldSearchDialog.JumpingToIndicatedCoordinate;
            this.CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            this.JumpButton.Label = ScriptLocalization.TermDefinition_FieldSearchDialog.Jump;
            this.CancelButton.Sound = SoundEffectNames.Cancel;
            // Cancel is bound here, before any model arrives, so it works even if SetData never
            // runs.
            CancelButton.Click.Subscribe((ViewEventPattern _) => { this.Close(); });
            this.JumpButton.Sound = SoundEffectNames.Ok;
        }

        /// <summary>
        /// Used as the InputField onValidateInput callback, where returning '\0' rejects the typed
        /// character; it accepts a character only if the text with it inserted still parses as an
        /// Int32. For example, "12" plus '3' gives "123" and is kept, while "12" plus 'a' gives
        /// "12a" and is dropped, as is a digit that would overflow Int32.
        /// </summary>
        private char ValidatePositionInput(string text, int index, char addedChar)
        {
            int result;
            if (!Int32.TryParse(text.Insert(index, addedChar.ToString()), out result))
            {
                return '\0';
            }
            return addedChar;
        }

        /// <summary>
        /// Runs on end of edit and clamps the text into 0..max-1. Unparsable text such as an empty
        /// field is left as is, and "007" is rewritten as "7"; with max 500, "650" becomes "499".
        /// </summary>
        private void OnValueChanged(InputField sender, string value, int max)
        {
            int result;
            if (!Int32.TryParse(value, out result))
            {
                return;
            }
            if (result < 0)
            {
                sender.text = "0";
                return;
            }
            if (result >= max)
            {
                sender.text = (max - 1).ToString();
                return;
            }
            var str = result.ToString();
            if (sender.text != str)
            {
                sender.text = str;
                return;
            }
        }

        private void OnDataInitialized(FieldSearchDialogModel data)
        {
            this.SetShortcutButtonIcon(data);
            // The placeholders show the current coordinates, which are the values OnJump falls
            // back to when a field is left empty.
            this._xInputField.placeholder.GetComponent<Text>().text = data.PositionIndex.X.ToString();
            this._yInputField.placeholder.GetComponent<Text>().text = data.PositionIndex.Y.ToString();
            this._xInputField.onValidateInput = (this._yInputField.onValidateInput = this.ValidatePositionInput);
            // max is the world width or height, so the accepted range is 0 to Width-1 or 0 to
            // Height-1.
            this._xInputField.onEndEdit.AddListener(delegate(string value)
            {
                this.OnValueChanged(this._xInputField, value, data.WorldDimention.X);
            });
            this._yInputField.onEndEdit.AddListener(delegate(string value)
            {
                this.OnValueChanged(this._yInputField, value, data.WorldDimention.Y);
            });
            // The subscription is tied to DataContextDisposables, and the lambda captures this
            // model, so Jump reads its fallback X from it.
            this.JumpButton.Click.Subscribe(((ViewEventPattern _) => { this.OnJump(data); })).AddTo(this.DataContextDisposables);
            this._shortcutButtons[0].Label = data.CrystalCastlePosition.Format();
            this._shortcutButtons[0].Click.Subscribe(((ViewEventPattern _) => { this.Close(data.CrystalCastlePosition); })).AddTo(this.DataContextDisposables);
            // Entries 0 to 3 of ShortcutPositionInfos go to buttons 1 to 4; button 0 is already
            // taken by the crystal castle.
            this.SetShortcutButton(data, 0);
            this.SetShortcutButton(data, 1);
            this.SetShortcutButton(data, 2);
            this.SetShortcutButton(data, 3);
        }

        private void SetShortcutButton(FieldSearchDialogModel data, int index)
        {
            // Offset by one because button 0 holds the crystal castle position.
            CommonButton commonButton = this._shortcutButtons[index + 1];
            Position pos = data.ShortcutPositionInfos[index].Position;
            commonButton.Label = pos.Format();
            commonButton.Click.Subscribe(((ViewEventPattern _) => { this.Close((PositionIndex)pos); })).AddTo(this.DataContextDisposables);
        }

        private void SetShortcutButtonIcon(FieldSearchDialogModel data)
        {
            // Every world type other than Colosseum, including ones not listed, gets the crystal
            // castle sprite.
            switch (data.WorldType)
            {
                case WorldType.Normal:
                default:
                    this._shortcutIconImages[0].SetSprite(this.CrystalCastleIconSprite, false);
                    break;
                case WorldType.Colosseum:
                    this._shortcutIconImages[0].SetSprite(this.ColosseumIconSprite, false);
                    break;
            }
            // One boss-type icon is loaded asynchronously per shortcut entry the model holds, into
            // image i+1.
            for (var i = 0; i < data.ShortcutPositionInfos.Length; i++)
            {
                _shortcutIconImages[i + 1].SetFieldBossTypeIconAsync(this.GetAssetManager(), data.ShortcutPositionInfos[i].BossType);
            }
        }

        /// <summary>
        /// Each field falls back to the current position when it does not parse, and changed
        /// records whether at least one parsed. For example, with the current position (30,40), X
        /// "120" and Y empty, it closes with (120,40); with both fields empty it closes with null.
        /// </summary>
        private void OnJump(FieldSearchDialogModel data)
        {
            int x, y;
            var changed = false;
            if (!int.TryParse(this._xInputField.text, out x)) {
                x = data.PositionIndex.X;
            } else {
                changed = true;
            }
            if (!int.TryParse(this._yInputField.text, out y)) {
                y = this.ViewModel.PositionIndex.Y;
            } else {
                changed = true;
            }
            this.Close(changed ? (PositionIndex?)new PositionIndex(x, y) : null);
        }

        protected override void SetData(object source)
        {
            // With Unity's overloaded equality, this == null is true for a destroyed component, so
            // data is ignored then as well.
            if (source == null || this == null)
            {
                return;
            }
            var model = source as FieldSearchDialogModel;
            if (model == null)
            {
                // A non-null source of another type is an error rather than being skipped.
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Field.FieldSearchDialogModel");
            }
            // The base call runs before the typed setup builds its bindings.
            base.SetData(source);
            this.SetData(model);
        }

        private void SetData(FieldSearchDialogModel data)
        {
            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
        }
    }
}
