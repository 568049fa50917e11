/*
 * Displays one effective title: its icon, its name and the name of the user holding it, all read
 * from a CrystalCastleEffectiveTitleContentModel. Data-context replacement and property-change
 * notifications both lead into the same three setters, which write the icon image and two text
 * fields. A fixed localized label sits beside the holder's name, and every click plays the Ok
 * sound.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.ResourceModel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CrystalCastle
{
    [DataContextType(typeof(CrystalCastleEffectiveTitleContentModel))]
    public class CrystalCastleEffectiveTitleContent : CommonTangible, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, IAssetConsumer, IAudioConsumer
    {
        Type IDataContextType.DataContextType => typeof(CrystalCastleEffectiveTitleContentModel);

        public new CrystalCastleEffectiveTitleContentModel ViewModel => (CrystalCastleEffectiveTitleContentModel)base.DataContext;

        /// ------------------------------------------------------------
        private void OnStart()
        {
            // A new data context pushes all three values at once; when the context is null the
            // handler returns, so the icon and text already on screen stay.
            DataContextChanged.Subscribe(dc => { if(ViewModel == null) return; SetImageId(ViewModel == null ? 0 : ViewModel.ImageId); SetTitleName(ViewModel == null ? null : ViewModel.TitleName); SetUserName(ViewModel == null ? null : ViewModel.UserName); });
            // Property names are matched as strings and must equal the names the model raises;
            // EffectiveTitleMaster and TitleHolder are recognised but change nothing on screen.
            SourcePropertyChangedEvent.Subscribe(value => { switch(value.EventArgs.PropertyName) { 
                case "ImageId": SetImageId(ViewModel == null ? 0 : ViewModel.ImageId); break; 
                case "TitleName": SetTitleName(ViewModel == null ? null : ViewModel.TitleName); break; 
                case "UserName": SetUserName(ViewModel == null ? null : ViewModel.UserName); break; 
                case "EffectiveTitleMaster": break;
                case "TitleHolder": break; 
            } });
            // Pushes the current values once, so a view model that is already present at start is
            // shown without waiting for a change event.
            if(ViewModel != null) 
            {
                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);  SetTitleName(ViewModel == null ? null : ViewModel.TitleName);  SetUserName(ViewModel == null ? null : ViewModel.UserName); 
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            _userNameLabelText.text = ScriptLocalization.TermDefinition.EffectiveTitleHolder;
            Click.Subscribe(_ =>{ this.Play(SoundEffectNames.Ok).FireAndForget();});
        }

        private void SetImageId(int value)
        {
            // The icon load is started with the asset manager and CancelOnUnsubscribed and is not
            // awaited, so the setter returns before the image appears.
            _iconImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed);
        }

        private void SetTitleName(string value)
        {
            _titleNameText.text = value;
        }

        private void SetUserName(string value)
        {
            _userNameValueText.text = value;
        }

        [SerializeField] private Image _iconImage;
        [SerializeField] private Text _titleNameText;
        [SerializeField] private Text _userNameLabelText;
        [SerializeField] private Text _userNameValueText;
    }
}
