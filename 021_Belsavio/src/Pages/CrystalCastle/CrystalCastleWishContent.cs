/*
 * Unity view for one wish entry that mirrors its CrystalCastleWishContentModel: it keeps the
 * model's AbilityMaster as its Result and shows TestText in a label. Values are applied on start,
 * whenever the data context is replaced, and whenever the model reports that AbilityMaster or
 * TestText changed. A click plays the Ok sound.
 */
using Belsavio.Common;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using System;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.CrystalCastle
{
    [DataContextType(typeof(CrystalCastleWishContentModel))]
    public class CrystalCastleWishContent : CommonTangibleView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IViewResult<Belsavio.DataModels.WorldAbilityMaster>
    {
        [SerializeField]
        UnityEngine.UI.Text _textTestText;

        void OnStart()
        {
            // A replaced data context refreshes both values at once. With no context, Result and
            // the label text become null.
            DataContextChanged.Subscribe(dc =>
            {
                SetAbilityMaster(ViewModel?.AbilityMaster);
                _textTestText.text = ViewModel?.TestText;
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "IsSelected":
                        break;

                    case "CanSelect":
                        break;

                    case nameof(ViewModel.AbilityMaster):
                        SetAbilityMaster(ViewModel?.AbilityMaster);
                        break;

                    case nameof(ViewModel.TestText):
                        _textTestText.text = ViewModel?.TestText;
                        break;
                }
            });
            // Applies the context that was already set before the subscriptions existed, since
            // neither event has fired for it.
            SetAbilityMaster(ViewModel?.AbilityMaster);
            _textTestText.text = ViewModel?.TestText;
        }

        protected override void StartInternal()
        {
            OnStart();
            // FireAndForget starts the sound without awaiting it, so the click handler returns at
            // once.
            Click.Subscribe(_ => this.Play(SoundEffectNames.Ok).FireAndForget());
        }

        public CrystalCastleWishContentModel ViewModel
        {
            // A null DataContext gives null, and any other type throws InvalidCastException.
            get { return (CrystalCastleWishContentModel)DataContext; }
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(CrystalCastleWishContentModel); }
        }

        private void SetAbilityMaster(Belsavio.DataModels.WorldAbilityMaster value)
        {
            Result = value;
        }

        public Belsavio.DataModels.WorldAbilityMaster Result { get; private set; }
    }

}
