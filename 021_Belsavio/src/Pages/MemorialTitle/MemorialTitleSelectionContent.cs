/*
 * One cell of the memorial title grid. It shows a title thumbnail, or the removal entry when there
 * is no outline, plus new, selected and equipped badges. SetData checks the data context type,
 * pushes each bound value into the widgets and then wires the click. SourcePropertyChanged
 * re-applies single values when the model raises a change. A click plays a sound, shows a tooltip
 * with the name for real titles, and emits this cell through _Click. Result exposes the cell's
 * title, or null for the removal entry.
 */
using System;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using WelneLio.UI;
using GeneratedCommon.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

namespace Belsavio.Pages.MemorialTitle
{
    [DataContextType(typeof(MemorialTitleSelectionContentModel))]
    public class MemorialTitleSelectionContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IViewResult<DataModels.MemorialTitleDetail>
    {
        [SerializeField]
        ContentControl _thumbnailContentControl = default;

        [SerializeField]
        Image _selectedImage = default;

        [SerializeField]
        Image _newImage = default;

        [SerializeField]
        Image _equipedImage = default;

        [SerializeField]
        Tooltip _tooltip = default;

        Type IDataContextType.DataContextType => typeof(MemorialTitleSelectionContentModel);

        void OnDataInitialized(MemorialTitleSelectionContentModel data)
        {
            DataContextDisposables.Add(_thumbnailContentControl.Click.Subscribe(() =>
            {
                this.Play(SoundEffectNames.OkSmall, EnsembleMode.Stack).FireAndForget();
                // The null check is needed because data.Name reads MemorialTitle.Name without a
                // null guard, so building the tooltip for the removal entry would throw.
                if (data.MemorialTitle != null)
                    _tooltip.Show(_thumbnailContentControl.Content.gameObject, data.Name, true);
                _Click.OnNext(this);
            }));

            Result = data.MemorialTitle;
        }

        public DataModels.MemorialTitleDetail Result { get; private set; }

        [BindingProperty(nameof(Outline))]
        public DataModels.MemorialTitleOutline Outline
        {
            set
            {
                // A null outline comes from the entry that has no title, because the model's
                // Outline is MemorialTitle?.Outline. That entry swaps the thumbnail for the
                // removal content model instead.
                if (value != null)
                {
                    var dataContext = new Common.Thumbnail.MemorialTitleThumbnailContentModel(value);
                    _thumbnailContentControl.DataContext = dataContext;
                }
                else
                {
                    var dataContext = new MemorialTitleSelectionRemovalContentModel();
                    _thumbnailContentControl.DataContext = dataContext;
                }
            }
        }

        [BindingProperty(nameof(IsNew))]
        public bool IsNew
        {
            set => _newImage.gameObject.SetActive(value);
        }

        [BindingProperty(nameof(IsSelected))]
        public bool IsSelected
        {
            set => _selectedImage.gameObject.SetActive(value);
        }

        [BindingProperty(nameof(IsCurrent))]
        public bool IsCurrent
        {
            set => _equipedImage.gameObject.SetActive(value);
        }

        public MemorialTitleSelectionContentModel ViewModel => (MemorialTitleSelectionContentModel)DataContext;

        protected override void SetData(object source)
        {
            // Returns early on null data, and also when the view compares equal to null under
            // Unity's overloaded equality, as it does for a destroyed object. A context of any
            // other type throws instead of leaving the cell half bound.
            if (source == null || this == null)
                return;

            var data = source as MemorialTitleSelectionContentModel;
            if (data == null)
                throw new InvalidCastException($"{source.GetType()} can't cast {typeof(MemorialTitleSelectionContentModel).FullName}");

            base.SetData(source);
            SetData(data);
        }

        void SetData(MemorialTitleSelectionContentModel data)
        {
            Outline = data.Outline;
            IsNew = data.IsNew;
            IsSelected = data.IsSelected;
            IsCurrent = data.IsCurrent;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionContentModel data))
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionContentModel data))
                return;

            // Only these four names are handled. In the content model only IsSelected raises
            // notifications through SetProperty, so in practice the selected badge is the value
            // that updates live.
            if (e.PropertyName == nameof(Outline))
                Outline = data.Outline;

            if (e.PropertyName == nameof(IsNew))
                IsNew = data.IsNew;

            if (e.PropertyName == nameof(IsSelected))
                IsSelected = data.IsSelected;

            if (e.PropertyName == nameof(IsCurrent))
                IsCurrent = data.IsCurrent;
        }
    }
}
