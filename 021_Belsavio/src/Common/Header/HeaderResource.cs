/*
 * A header strip of resource entries. The child HeaderResourceContent components are found the
 * first time Views is read, including inactive ones. At that point each child gets two handlers:
 * selecting it opens the consumable dialog for its resource type, and holding it is re-emitted as
 * this view's hold. The Resources binding hands models to those children by position, on SetData
 * and again whenever Resources changes.
 */
#nullable enable
using Assets.Scripts.Pages.Main.Header.HeaderResource;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Belsavio.Controls;
using Belsavio.Dialog;

namespace Belsavio.Common.Header
{
    [DataContextType(typeof(HeaderResourceViewModel))]
    public class HeaderResource : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IGoldConsumptionDialogUser
    {
        #region private fields
        /// <summary>
        /// Stays null until Views is first read; after that the cached list is reused, so children
        /// added later are never picked up.
        /// </summary>
        List<HeaderResourceContent>? _resourceViews;

        #endregion

        Type IDataContextType.DataContextType
        {
            get => typeof(HeaderResourceViewModel);
        }

        [BindingProperty(nameof(Resources))]
        public IEnumerable<HeaderResourceContentModel> Resources
        {
            set
            {
                var views = this.Views;
                // The sequence is materialized once so it can be indexed by position.
                var values = value.ToList();
                // Models are matched to views by index in child order. If there are fewer models
                // than views, values[i] throws ArgumentOutOfRangeException; extra models are
                // ignored.
                foreach (var v in views.Select((v, i) => (v, i)))
                {
                    v.v.DataContext = values[v.i];
                }
            }
        }

        private List<HeaderResourceContent> Views
        {
            get
            {
                if (_resourceViews == null)
                {
                    _resourceViews = new();

                    // Passing true includes inactive children, so hidden entries are also bound
                    // and subscribed.
                    _resourceViews = GetComponentsInChildren<HeaderResourceContent>(true).ToList();
                    foreach (var v in _resourceViews)
                    {
                        // These subscriptions are made only once, because the list is cached after
                        // the first read.
                        v.Selected.Subscribe(type =>
                        {
                            // The dialog task is started and not awaited, so the selection handler
                            // returns at once.
                            ShowDialogAsync(type).FireAndForget();
                        });

                        v.Hold.Subscribe(_ =>
                        {
                            _Hold.OnNext(this);
                        });
                    }
                }
                return _resourceViews;
            }
        }

        Task ShowDialogAsync(ResourceType t)
        {
            // The resource type that was tapped decides which resource the consumable dialog
            // shows.
            return this.GetConsumableDialogManager().ShowResourceAsync(t);
        }

        new public HeaderResourceViewModel ViewModel
        {
            get => (HeaderResourceViewModel)DataContext;
        }

        protected override void SetData(object? source)
        {
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is HeaderResourceViewModel data))
            {
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Common.Header.HeaderResourceViewModel");
            }

            base.SetData(source);
            // The base class receives the source first, and then the models are distributed to the
            // children.
            SetData(data);
        }

        void SetData(HeaderResourceViewModel data)
        {
            Resources = data.Resources;
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(this.DataContext is HeaderResourceViewModel viewModel))
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            if (!(this.DataContext is HeaderResourceViewModel viewModel))
            {
                return;
            }

            switch (e.PropertyName!)
            {
                // A new Resources value is redistributed to every child by position, the same way
                // as on SetData.
                case nameof(viewModel.Resources):
                    Resources = viewModel.Resources;
                    break;
                default:
                    break;
            }
        }
    }
}
