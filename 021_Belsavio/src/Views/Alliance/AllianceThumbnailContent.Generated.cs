/*
 * Shows an alliance icon thumbnail and, for clickable models, opens that alliance's profile when
 * clicked. Whenever a model is bound, on a DataContext change or at start, SetBindingThis
 * subscribes to the inner ContentControl's Click, and the thumbnail model is passed to that
 * control. After that, only a ThumbnailContentModel change is forwarded; Clickable changes are
 * matched and ignored.
 */
using System;
using System.Reactive.Linq;
using WelneLio.Audio;
using GeneratedCommon.Tasks;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.Pages.Alliance;

namespace Belsavio.Views.Alliance
{
    [DataContextType(typeof(AllianceThumbnailContentModel))]
    public class AllianceThumbnailContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IProfileNavigatorUser
    {
        [SerializeField]
        private ContentControl _contentControlThumbnailContentModel;

        Type IDataContextType.DataContextType => typeof(AllianceThumbnailContentModel);

        public AllianceThumbnailContentModel ViewModel => DataContext as AllianceThumbnailContentModel;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                _contentControlThumbnailContentModel.DataContext = ViewModel?.ThumbnailContentModel;
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.ThumbnailContentModel):
                        _contentControlThumbnailContentModel.DataContext = ViewModel?.ThumbnailContentModel;
                        break;
                    case nameof(ViewModel.Clickable):
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                _contentControlThumbnailContentModel.DataContext = ViewModel?.ThumbnailContentModel;
            }
        }

        protected override void StartInternal()
        {
            // The base start logic runs first, and the bindings are set up after it.
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(AllianceThumbnailContentModel value)
        {
            // The subscription is kept in DataContextDisposables and captures the model it was
            // bound with, so a click reads that model's Clickable and AllianceId.
            DataContextDisposables.Add( _contentControlThumbnailContentModel.Click.Subscribe(()=>
            {
                if(value.Clickable){
                    // The sound and the profile navigation are both started without being awaited,
                    // the sound first.
                    this.Play(SoundEffectNames.OkSmall).FireAndForget();
                    this.NavigateAllianceProfileAsync(AllianceGroupSetting.ToAllianceProfile(value.AllianceId)).FireAndForget();
                }
            }));
        }
    }
}
