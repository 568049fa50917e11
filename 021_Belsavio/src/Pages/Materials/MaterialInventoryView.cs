/*
 * Lists the held materials in a grid, lets the user change their order through a sort dialog, and
 * reports the first clicked material or return press to its caller. SetData checks the incoming
 * object's type, copies CurrentSort, MaterialContents and ViewPosition into the view, then wires
 * the sort button. Changes flow both ways by property name. A CurrentSort set on the view is
 * pushed into the view model by OnPropertyChanged, and the view model's notifications are pulled
 * back by SourcePropertyChanged. Picking a sort therefore makes the view model rebuild its
 * contents, and the resulting MaterialContents notification refills the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;

namespace Belsavio.Pages.Materials
{
    [DataContextType(typeof(MaterialInventoryViewModel))]
    public class MaterialInventoryView : CommonView, IComposite, IDataContextType, IAssetConsumer,
        IAudioConsumer, IDialogUser, ISortDialogUser
    {
        [SerializeField] Text _titleText;
        [SerializeField] CommonButton _sortButton;
        [SerializeField] ScrollRectManager _scrollManager;
        [SerializeField] Text _contentListText;
        [SerializeField] VirtualizingGridListView _contentListView;
        [SerializeField] CommonButton _returnButton;

        /// <summary>
        /// The view's copy of the view model's sort, used by the CurrentSort binding property.
        /// </summary>
        ItemSort _currentSort;

        Type IDataContextType.DataContextType => typeof(MaterialInventoryViewModel);

        /// <summary>
        /// Only the fixed labels are set here. Wiring that depends on data waits for SetData.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition_Common.Material; // 素材
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back; // もどる
        }

        void OnDataInitialized(MaterialInventoryViewModel data)
        {
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort; // 並び替え
            // The lambda reads data.CurrentSort at click time, so the dialog opens on the latest
            // sort rather than the one present at bind.
            this.DataContextDisposables.Add(
                _sortButton.Click.Subscribe(() => ShowSortDialog(data.CurrentSort).FireAndForget())
            );
        }

        Task ShowSortDialog(ItemSort currentSort)
        {
            return this.ShowSortDialog(Controls.SortLocation.InventoryMaterial, currentSort, this.GetNavigationToken())
                .OnSuccess(result =>
                {
                    // A null result leaves the sort unchanged. Otherwise the setter starts the
                    // push into the view model.
                    if (result != null) CurrentSort = result;
                });
        }

        [BindingProperty(nameof(MaterialInventoryView.CurrentSort))]
        public ItemSort CurrentSort
        {
            get { return _currentSort; }
            set { SetProperty(ref _currentSort, value); }
        }

        [BindingProperty(nameof(MaterialInventoryView.MaterialContents))]
        public IEnumerable<MaterialThumbnailContentModel> MaterialContents
        {
            set
            {
                // Null is shown as an empty list with the no-materials message. The grid always
                // receives an array, never null.
                _contentListText.text = value.EmptyIfNull().Any() 
                    ? string.Empty 
                    : ScriptLocalization.TermDefinition_MaterialInventoryView.YouDoNotHaveMaterialItem; // まだ"素材"を持っていません
                _contentListView.DataContext = value.EmptyIfNull().ToArray();
            }
        }

        [BindingProperty(nameof(MaterialInventoryView.ViewPosition))]
        public float? ViewPosition
        {
            get { return _scrollManager.VerticalNormalizedPosition; }
            set { _scrollManager.SetVerticalNormalizedPosition(value); }
        }

        public Task<DataModels.Material> AwaitItemClick(CancellationToken ct)
        {
            // The OkSmall sound plays inside the projection, for the click that completes the
            // task. The cast matches the MaterialThumbnailContentModel items that MaterialContents
            // supplies.
            return _contentListView.ItemClicked
                .Select(x =>
                {
                    this.Play(SoundEffectNames.OkSmall);
                    return ((MaterialThumbnailContentModel)x.EventArgs.Item).Material;
                })
                .ToFirstTask(ct, false);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting, as on the detail screen.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct, false);
        }

        public MaterialInventoryViewModel ViewModel
        {
            get { return (MaterialInventoryViewModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored and leaves the previous data on screen.
            if (source == null || this == null)
            {
                return;
            }
            var typedSource = source as MaterialInventoryViewModel;
            // Any other type is rejected with an InvalidCastException that names both types.
            if (typedSource == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Pages.Materials.MaterialInventoryViewModel");
            }
            // Base handling runs before the typed copy, so the property handlers below already
            // find the new view model in DataContext.
            base.SetData(source);
            SetData(typedSource);
        }

        void SetData(MaterialInventoryViewModel data)
        {
            CurrentSort = data.CurrentSort;
            MaterialContents = data.MaterialContents;
            ViewPosition = data.ViewPosition;
            // Runs after the properties are in place. Each SetData call adds another sort-button
            // subscription to DataContextDisposables.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var typedDataContext = DataContext as MaterialInventoryViewModel;
            if (typedDataContext == null)
            {
                return;
            }

            if (e.PropertyName == "CurrentSort")
            {
                // Forwarding makes the view model rebuild its contents. Its CurrentSort setter
                // raises no CurrentSort notification, so this does not loop back here.
                typedDataContext.CurrentSort = CurrentSort;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var typedDataContext = DataContext as MaterialInventoryViewModel;
            if (typedDataContext == null)
            {
                return;
            }

            // Each property name refreshes only its own member; other names are ignored.
            if (e.PropertyName == "CurrentSort")
            {
                CurrentSort = typedDataContext.CurrentSort;
            }
            if (e.PropertyName == "MaterialContents")
            {
                MaterialContents = typedDataContext.MaterialContents;
            }
            if (e.PropertyName == "ViewPosition")
            {
                ViewPosition = typedDataContext.ViewPosition;
            }
        }
    }
}
