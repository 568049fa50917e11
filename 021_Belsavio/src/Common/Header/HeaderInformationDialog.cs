/*
 * A dialog that lists resource rows, each showing live amounts for one resource. When a
 * HeaderInformationDialogModel is set, it builds a new HeaderInformationResourceContentModel for
 * each serialized row. Each model uses that row's own resource type and the shared repository, and
 * becomes the row's data context. The close button plays the cancel sound and closes the dialog.
 * No source property changes are acted on.
 */
#nullable enable

using Assets.Scripts.Pages.Main.Header;
using Assets.Scripts.Pages.Main.Header.HeaderResource;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Header
{
    [DataContextType(typeof(HeaderInformationDialogModel))]
    public class HeaderInformationDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        #region SerializeField

        /// <summary>
        /// Rows are set up in the inspector; the ResourceType configured on each row decides which
        /// resource its model tracks.
        /// </summary>
        [SerializeField]
        List<HeaderInformationResourceContent> _resources = null!;

        [SerializeField]
        Button _closeButton = null!;

        #endregion

        Type IDataContextType.DataContextType
        {
            get => typeof(HeaderInformationDialogModel);
        }

        void OnDataInitialized(HeaderInformationDialogModel data)
        {
            var currentRepository = data.CurrentRepository;
            foreach (var resourceContent in _resources)
            {
                // Every SetData call creates fresh models and replaces whatever context each row
                // had before.
                var viewModel = new HeaderInformationResourceContentModel(resourceContent.ResourceType, currentRepository);
                resourceContent.DataContext = viewModel;
            }
        }

        protected override void StartInternal()
        {
            // The listener is added in StartInternal, so clicks are not handled before the dialog
            // starts.
            _closeButton.onClick.AddListener(() =>
            {
                this.Play(SoundEffectNames.Cancel);

                this.Close();
            });
        }

        new public HeaderInformationDialogModel ViewModel
        {
            get => (HeaderInformationDialogModel)DataContext;
        }

        protected override void SetData(object? source)
        {
            // A null source is ignored; `this == null` uses Unity's overloaded equality to skip a
            // destroyed component.
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is HeaderInformationDialogModel data))
            {
                // Any other model type is rejected with an exception instead of being ignored.
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Common.Header.HeaderInformationDialogModel");
            }

            // The base class receives the source first, and only then are the per-row models
            // built.
            base.SetData(source);
            SetData(data);
        }

        void SetData(HeaderInformationDialogModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(this.DataContext is HeaderInformationDialogModel viewModel))
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            if (!(this.DataContext is HeaderInformationDialogModel viewModel))
            {
                return;
            }

            // No cases are handled, so every property name falls through to default.
            switch (e.PropertyName!)
            {
                default:
                    break;
            }
        }
    }
}
