/*
 * Shows one enhancer by turning an EnhancerContentModel data context into a thumbnail model for a
 * child content control. SetData checks the type, lets the base class take the source, then
 * rebuilds the thumbnail through OnDataInitialized.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Enhancer
{
    [DataContextType(typeof (EnhancerContentModel))]
    public class EnhancerContent : CommonView, IDataContextType
    {
        [SerializeField]
        protected ContentControl _thumbnailContent;

        Type IDataContextType.DataContextType
        {
            get { return typeof (EnhancerContentModel); }
        }

        /// <summary>
        /// Each new data context replaces the thumbnail's context with a fresh model that carries
        /// the enhancer and its display mode. Both trailing flags are false, matching the defaults
        /// of ToContentModels.
        /// </summary>
        void OnDataInitialized(EnhancerContentModel data)
        {
            _thumbnailContent.DataContext = new EnhancerThumbnailContentModel(data.Enhancer, data.DisplayMode, false, false);
        }

        public EnhancerContentModel ViewModel
        {
            // Uses as, so a data context of another type reads as null rather than throwing.
            get { return DataContext as EnhancerContentModel; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored and leaves the current thumbnail in place.
            if (source == null || this == null) return;
            var data = source as EnhancerContentModel;
            // A non-null source of the wrong type throws before the base class sees it, and the
            // message names the actual type.
            if (data == null)
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Enhancer.EnhancerContentModel");
            base.SetData(source);
            SetData(data);
        }

        void SetData(EnhancerContentModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var viewModel = DataContext as EnhancerContentModel;
            if (viewModel == null) return;
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var viewModel = DataContext as EnhancerContentModel;
            if (viewModel == null) return;
        }
    }
}
