/*
 * Shows one soldier row in a scout report list: type and tier icons, name, formatted quantity and
 * a striped background. Both icons are requested through the asset manager obtained from this
 * view. Refresh follows the same pattern as the other report views: subscribe to data context
 * changes, apply any model already set, and ignore a null context.
 */
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailSoldierContentModel))]
    public class ReportDetailSoldierContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _typeIconImage;
        [SerializeField]
        private Image _tierIconImage;
        [SerializeField]
        private Text _labelText;
        [SerializeField]
        private Text _valueText;
        [SerializeField]
        private Image _backgroundImage;

        Type IDataContextType.DataContextType { get { return typeof(ReportDetailSoldierContentModel); } }
        public ReportDetailSoldierContentModel ViewModel
        {
            get { return (ReportDetailSoldierContentModel)DataContext; }
        }
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc => {
                if(ViewModel == null) { return; }
                SetType(ViewModel == null ? 0 : ViewModel.Type);
                SetTier(ViewModel == null ? 0 : ViewModel.Tier);
                SetName(ViewModel == null ? null : ViewModel.Name);
                SetQuantity(ViewModel == null ? 0 : ViewModel.Quantity);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            });
            if(ViewModel != null) {
                SetType(ViewModel == null ? 0 : ViewModel.Type);
                SetTier(ViewModel == null ? 0 : ViewModel.Tier);
                SetName(ViewModel == null ? null : ViewModel.Name);
                SetQuantity(ViewModel == null ? 0 : ViewModel.Quantity);
                SetIndex(ViewModel == null ? 0 : ViewModel.Index);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetType(Belsavio.DataModels.SoldierType value)
        {
            _typeIconImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value);
        }
        private void SetTier(int value)
        {
            _tierIconImage.SetSoldierTierIconAsync(this.GetAssetManager(), value);
        }
        private void SetName(string value)
        {
            _labelText.text = value;
        }
        private void SetQuantity(long value)
        {
            // ToSeparateString is the same formatter the scout view uses for its total soldier
            // count, so row and total values read alike.
            _valueText.text = value.ToSeparateString();
        }
        private void SetIndex(int value)
        {
            // Only alpha changes, so the background keeps its Inspector tint. Even indices get 0.5
            // and odd ones 0: rows 0, 1, 2 get 0.5, 0, 0.5, giving alternating stripes. A negative
            // odd index yields -1 from %, which also maps to 0.
            var color = _backgroundImage.color;
            color.a = (value % 2) == 0 ? 0.5f : 0.0f;
            _backgroundImage.color = color;
        }
    }
}
