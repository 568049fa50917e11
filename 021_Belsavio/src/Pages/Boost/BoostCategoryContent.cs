/*
 * Shows one boost category as a heading text and a list view of the category's BoostContentModel
 * entries. After the base start, OnStart subscribes to data-context and property-change streams.
 * If a model is already set, it also pushes the model's Name and Items at once, so the view fills
 * whether the model arrives before or after start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using I2.Loc;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using UnityEngine.UI;

namespace Belsavio.Pages.Boost
{
    [DataContextType(typeof(BoostCategoryContentModel))]
    public class BoostCategoryContent : CommonView, IDataContextType
    {
        [SerializeField] private Text _categoryNameText = default;
        [SerializeField] private ListView _contentListView = default;

        Type IDataContextType.DataContextType => typeof(BoostCategoryContentModel);
        public BoostCategoryContentModel ViewModel => DataContext as BoostCategoryContentModel;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // Switching to a null context returns early, so the previous name and list stay on
                // screen.
                if (ViewModel == null) { return; }

                SetName(ViewModel?.Name);
                SetItems(ViewModel?.Items);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Name):
                        SetName(ViewModel?.Name);
                        break;
                    case nameof(ViewModel.Items):
                        SetItems(ViewModel?.Items);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetName(ViewModel?.Name);
                SetItems(ViewModel?.Items);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        private void SetName(string value)
        {
            _categoryNameText.text = value;
        }
        /// <summary>
        /// ToArray runs the sequence once; for the query built by BoostCategoryContentModel, each
        /// call creates new BoostContentModel objects. Items must be non-null here, or ToArray
        /// throws.
        /// </summary>
        private void SetItems(IEnumerable<BoostContentModel> value)
        {
            _contentListView.ItemsSource = value.ToArray();
        }
    }
}
