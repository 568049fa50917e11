/*
 * Grid cell for the "none" entry, which clears the memorial title. At initialization it sets a
 * localized "None" label and forwards clicks on its thumbnail button through _Click. Its data
 * context carries no values, so SetData only checks the context type, and the property change
 * handlers have nothing to apply.
 */
using System;
using System.Threading;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using I2.Loc;
using UnityEngine.UI;
using UnityEngine;

// ReSharper disable InconsistentNaming

namespace Belsavio.Pages.MemorialTitle
{
    [DataContextType(typeof(MemorialTitleSelectionRemovalContentModel))]
    public class MemorialTitleSelectionRemovalContent : CommonView, IDataContextType
    {
        [SerializeField]
        CommonTangible _thumbnailButton = default;

        [SerializeField]
        Text _labelText = default;

        Type IDataContextType.DataContextType => typeof(MemorialTitleSelectionRemovalContentModel);

        protected override void OnInitialized(CancellationToken ct)
        {
            _labelText.text = ScriptLocalization.TermDefinition_Common.None;

            _thumbnailButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(this);
            });
        }

        public MemorialTitleSelectionRemovalContentModel ViewModel => (MemorialTitleSelectionRemovalContentModel)DataContext;

        protected override void SetData(object source)
        {
            // The same guard as the other views applies: null data or a destroyed view returns
            // early, and a context of any other type throws.
            if (source == null || this == null)
                return;

            var data = source as MemorialTitleSelectionRemovalContentModel;
            if (data == null)
                throw new InvalidCastException($"{source.GetType()} can't cast {typeof(MemorialTitleSelectionRemovalContentModel).FullName}");

            base.SetData(source);
            SetData(data);
        }

        void SetData(MemorialTitleSelectionRemovalContentModel data)
        {
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionRemovalContentModel data))
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            if (!(DataContext is MemorialTitleSelectionRemovalContentModel data))
                return;
        }
    }
}
