/*
 * Header widget that shows the player's power figure from HeaderViewModel and passes on its button
 * clicks. The figure is written in full on SetData, then again on each Power change notification.
 * A click on the inner button is re-published as this view's own click.
 */
#nullable enable

using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio.Common.Header
{
    [DataContextType(typeof(HeaderViewModel))]
    public class HeaderPower : CommonView, IDataContextType
    {
        #region SerializeField
        [SerializeField]
        Text _powerText = null!;

        [SerializeField]
        CommonButton _powerButton = null!;
        #endregion

        Type IDataContextType.DataContextType
        {
            get => typeof(HeaderViewModel);
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // Each button click is forwarded through _Click with this view as the payload, so
            // listeners see the widget rather than the inner button.
            _powerButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(this);
            });
        }

        [BindingProperty(nameof(Power))]
        public long Power
        {
            // Write-only: the number is formatted with ToSeparateString and written directly to
            // the text control.
            set => _powerText.text = value.ToSeparateString();
        }

        new public HeaderViewModel ViewModel
        {
            get => (HeaderViewModel)DataContext;
        }

        protected override void SetData(object? source)
        {
            // A null source, or a component Unity has destroyed, is ignored.
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is HeaderViewModel data))
            {
                // Any other model type is rejected with an exception.
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Common.Header.HeaderViewModel");
            }

            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Sets the initial value; later changes arrive through SourcePropertyChanged.
        /// </summary>
        void SetData(HeaderViewModel data)
        {
            Power = data.Power;
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(this.DataContext is HeaderViewModel viewModel))
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            if (!(this.DataContext is HeaderViewModel viewModel))
            {
                return;
            }

            // Only Power triggers a view update; other property names are ignored.
            switch (e.PropertyName!)
            {
                case nameof(viewModel.Power):
                    Power = viewModel.Power;
                    break;
                default:
                    break;
            }
        }
    }
}
