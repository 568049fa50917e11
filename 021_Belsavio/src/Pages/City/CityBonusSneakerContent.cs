/*
 * Shows a bonus NPC in the city view from a CityBonusSneakerContentModel. SetData(object) checks
 * the source type, passes it to the base class, then runs OnDataInitialized. OnDataInitialized
 * swaps the walker animator for one built from the model's image id and places the content using
 * the model's position, order and message icon. A cancellation source shared across calls means
 * only the most recent data's prefab load can create an animator.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.Pages.City;
using System;
using System.ComponentModel;
using System.Threading;
using UnityEngine;
using Belsavio.UI;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.City
{
    [DataContextType(typeof(CityBonusSneakerContentModel))]
    public class CityBonusSneakerContent : CityNpcContentBase, IComposite, IDataContextType, IAssetConsumer
    {
        public CityBonusSneakerContent()
        {
        }

        /// <summary>
        /// Renewed on each data set; its token is checked when the prefab load completes, so a load
        /// started for earlier data is dropped.
        /// </summary>
        CancellationTokenSource _cts;

        Type IDataContextType.DataContextType => typeof(CityBonusSneakerContentModel);

        void OnDataInitialized(CityBonusSneakerContentModel data)
        {
            // Cancelling first means that if data arrives twice before the first load finishes,
            // only the second load attaches an animator.
            _cts?.Cancel();
            _cts = new CancellationTokenSource();

            if (_animator != null)
            {
                // The old character is detached and destroyed before the new prefab is requested,
                // so the previous walker is gone while the new one loads.
                _characterGroup.DetachChildren();
                AsyncFrameworkElement.Destroy(_animator.gameObject);
            }

            var ct = _cts.Token;
            this.GetAssetManager().GetCityWalkerPrefabAsync(data.ImageId).OnSuccess(p =>
            {
                if (ct.IsCancellationRequested)
                {
                    return;
                }

                _animator = p.Create<UnityEngine.Animator>(_characterGroup.gameObject);
                _animator.SetTrigger(AnimationTriggerType.Down.ToString());
                _animator.SetTrigger(AnimationTriggerType.Left.ToString());
            }, this).FireAndForget();


            // Order, position and message mark come from the model straight away and do not wait
            // for the asynchronous prefab load.
            Order = data.Position.Order;
            UpdatePosition(new Vector2(data.Position.X, data.Position.Y));

            UpdateMessageMark(data.MessageIconImageId);
        }

        /// <summary>
        /// @Data
        /// </summary>
        public CityBonusSneakerContentModel ViewModel => (CityBonusSneakerContentModel)DataContext;

        /// <summary>
        /// ..ctor
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            // A non-null source of another type throws InvalidCastException rather than being
            // ignored; only a null source returns quietly.
            var newItem = source as CityBonusSneakerContentModel;
            if (newItem == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBonusSneakerContentModel");

            // base handle events
            base.SetData(source);

            SetData(newItem);
        }

        /// <summary>
        /// - SetData
        /// </summary>
        void SetData(CityBonusSneakerContentModel data)
        {
            OnDataInitialized(data);
        }

        /// <summary>
        /// - sender.PropertyChanged
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var model = this.DataContext as CityBonusSneakerContentModel;
            if (model == null)
                return;
        }

        /// <summary>
        /// - Source.PropertyChanged
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var model = this.DataContext as CityBonusSneakerContentModel;
            if (model == null)
                return;
        }
    }
}
