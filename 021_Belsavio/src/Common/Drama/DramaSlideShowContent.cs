/*
 * Shows one slideshow image. Whenever its data context is a DramaSlideShowContentModel, it loads
 * that model's Path into the RawImage through the asset manager.
 */
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio;
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Threading;
using GeneratedCommon.Tasks;

namespace Belsavio.Common.Drama
{
    /// <summary>
    /// ドラマのスライドショーのImageエレメント
    /// </summary>
    [DataContextType(typeof(Belsavio.Common.Drama.DramaSlideShowContentModel))]
    public class DramaSlideShowContent : WelneLio.UI.Controls.CommonView,
                 WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private RawImage _image;

        Type WelneLio.IDataContextType.DataContextType
        {
            get { return typeof(DramaSlideShowContentModel); }
        }

        public DramaSlideShowContentModel ViewModel
        {
            // Uses a direct cast, so a data context of another type throws, while a null context
            // yields null.
            get { return (DramaSlideShowContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            // Rebinds on every later context change and skips null contexts.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;

                SetBindingThis(this.ViewModel);

            });

            // Covers a context that was already set before Start ran.
            if (this.ViewModel != null)
                SetBindingThis(this.ViewModel);

        }

       protected override void StartInternal()
        {
            OnStart();
        }

        private void SetBindingThis(DramaSlideShowContentModel value)
        {
            // The load is not awaited and has no cancellation token, so each binding starts a new
            // load and earlier loads keep running.
            _image.SetDramaSlideShowAsync(this.GetAssetManager(), value.Path, CancellationToken.None).FireAndForget();
        }
    }
}
