/*
 * Shows the icon for an NPC message from a CityNpcMessageContentModel. When started, it subscribes
 * to data context changes and also applies the current context once, since the context may have
 * been set before Start. A null context or id hides the image; otherwise the icon is loaded
 * through the asset manager without awaiting the result.
 */
namespace Belsavio.Pages.City
{
    using System;
    using GeneratedCommon.Tasks;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;
    using Belsavio.ResourceModel;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(CityNpcMessageContentModel))]
    public class CityNpcMessageContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _typeImage;

        public CityNpcMessageContent()
        {
        }
        
        Type IDataContextType.DataContextType
        {
            get { return typeof(CityNpcMessageContentModel); }
        }

        public CityNpcMessageContentModel ViewModel
        {
            get { return (CityNpcMessageContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    this.SetMessageIconImageId(null);
                    return;
                }

                this.SetMessageIconImageId(this.ViewModel == null ? (int?)null : this.ViewModel.MessageIconImageId);
            });

            if (this.ViewModel != null)
            {                
                this.SetMessageIconImageId(this.ViewModel == null ? (int?)null : this.ViewModel.MessageIconImageId);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        /// <summary>
        /// FireAndForget returns before the sprite is loaded, so a later change can start a second
        /// load while the first one is still running.
        /// </summary>
        private void SetMessageIconImageId(int? value)
        {
            if (value != null)
            {
                this._typeImage.SetCityNpcMessageIconAsync(this.GetAssetManager(), value.Value).FireAndForget();
            }
            else
            {
                this._typeImage.gameObject.SetActive(false);
            }
        }
    }
}
