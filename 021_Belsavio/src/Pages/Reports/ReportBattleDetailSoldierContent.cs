/*
 * Shows one soldier line of a battle report: a type icon, a tier icon, a name and a row of
 * quantity labels. SetData checks that the source is the matching model, hands it to the base view
 * and then assigns all four bound properties. SourcePropertyChanged later re-assigns only the
 * property named in the change event. The Type and Tier setters pass the value, together with this
 * view's asset manager, to the icon helpers, so the images are filled by those helpers rather than
 * here.
 */
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportBattleDetailSoldierContentModel))]
    public class ReportBattleDetailSoldierContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _typeIconImage;
        [SerializeField]
        private Image _tierIconImage;
        [SerializeField]
        private Text _nameText;
        /// <summary>
        /// Labels for the quantities, matched to the model's array by position.
        /// </summary>
        [SerializeField]
        private List<Text> _valueTexts; 

        Type IDataContextType.DataContextType { get { return typeof(ReportBattleDetailSoldierContentModel); } }

        [BindingProperty("Type")]
        public DataModels.SoldierType Type
        {
            set
            {
                _typeIconImage.SetSoldierTypeIconAsync(
                    this.GetAssetManager(),
                    value);
            }
        }

        [BindingProperty("Tier")]
        public int Tier
        {
            set
            {
                _tierIconImage.SetSoldierTierIconAsync(
                    this.GetAssetManager(),
                    value);
            }
        }

        [BindingProperty("Name")]
        public string Name
        {
            set
            {
                _nameText.text = value;
            }
        }

        [BindingProperty("Quantities")]
        public int[] Quantities
        {
            set
            {
                // Each label is paired with its index. ElementAtOrDefault yields 0 when the array
                // is shorter, so with five labels and four values the fifth label shows the
                // formatted 0, and values beyond the label count are never shown.
                foreach (var entry in _valueTexts.Select((t, i) => new { t, i }))
                {
                    var quantity = value.ElementAtOrDefault(entry.i);
                    entry.t.text = quantity.ToSeparateString();
                }
            }
        }


        public new ReportBattleDetailSoldierContentModel ViewModel { get { return (ReportBattleDetailSoldierContentModel)base.DataContext; } }

        protected override void SetData(object source)
        {
            // Null sources are ignored, and this == null catches a destroyed Unity object, whose
            // overloaded equality reports null.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as ReportBattleDetailSoldierContentModel;
            if (data == null)
            {
                // Any other model type is rejected with an exception instead of being shown.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Reports.ReportBattleDetailSoldierContentModel");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(ReportBattleDetailSoldierContentModel data)
        {
            Type = data.Type;
            Tier = data.Tier;
            Name = data.Name;
            Quantities = data.Quantities;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as ReportBattleDetailSoldierContentModel;

            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as ReportBattleDetailSoldierContentModel;

            if (data == null)
            {
                return;
            }

            // Each check matches one binding name, so one event refreshes only one element.
            if (e.PropertyName == "Type")
            {
                Type = data.Type;
            }

            if (e.PropertyName == "Tier")
            {
                Tier = data.Tier;
            }

            if (e.PropertyName == "Name")
            {
                Name = data.Name;
            }

            if (e.PropertyName == "Quantities")
            {
                Quantities = data.Quantities;
            }
        }
    }
}
