/*
 * Shows the Title of a SkuItemMaster in a single text field. The title is set at start if a data
 * context is already present, and again each time the context is replaced with a non-null master.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(SkuItemMaster))]
    public class SkuItemSummaryContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _titleText;

        Type IDataContextType.DataContextType => typeof(SkuItemMaster);

        public SkuItemMaster ViewModel => (SkuItemMaster)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(_ =>
            {
                // A null master leaves the previous title on screen rather than clearing it.
                if (ViewModel == null) return;
                SetTitle(ViewModel?.Title);
            });
            if (ViewModel != null)
            {
                SetTitle(ViewModel?.Title);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetTitle(string value)
        {
            _titleText.text = value;
        }
    }
}
