/*
 * Shows one ability's gain breakdown in a Unity view: an icon, a name, a total, and five
 * label/value rows. The view reads its values from an ItemizedGainContentModel, which wraps an
 * ItemizedGain and hands out formatted strings. SetData pushes every value when a model is
 * assigned, and SourcePropertyChanged later refreshes only the property whose name the event
 * carries. The labels are set once at initialization and line up by index with the model's Gains
 * array.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(ItemizedGainContentModel))]
    public class ItemizedGainContent : CommonView , IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        Image _iconImage;

        [SerializeField]
        Text _nameText;

        [SerializeField]
        Text _totalText;

        /// <summary>
        /// Must hold at least five entries, since OnInitialized writes indexes 0 through 4 and a
        /// shorter list throws there.
        /// </summary>
        [SerializeField]
        List<Text> _labelTexts;

        [SerializeField]
        List<Text> _valueTexts;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(ItemizedGainContentModel); }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // The label order matches the Gains array: base value, hero, research, institution
            // (paired with the building value), boost.
            _labelTexts[0].text = ScriptLocalization.TermDefinition_ItemizedGainContent.BaseValue;
            _labelTexts[1].text = ScriptLocalization.TermDefinition_Common.Hero;
            _labelTexts[2].text = ScriptLocalization.TermDefinition_Common.Research;
            _labelTexts[3].text = ScriptLocalization.TermDefinition_ItemizedGainContent.Institution;
            _labelTexts[4].text = ScriptLocalization.TermDefinition_Common.Boost;
        }

        [BindingProperty("Code")]
        public AbilityCode Code
        {
            // The icon loads asynchronously through the asset manager, so it may appear after the
            // text fields are already filled.
            set { _iconImage.SetAbilityCodeIconAsync(this.GetAssetManager(), value); }
        }

        [BindingProperty("Name")]
        public string Name
        {
            set { _nameText.text = value; }
        }

        [BindingProperty("Total")]
        public string Total
        {
            set { _totalText.text = value; }
        }

        [BindingProperty("Gains")]
        public string[] Gains
        {
            set
            {
                // Loops over the value texts rather than the array, so surplus strings are dropped
                // and surplus texts get null from ElementAtOrDefault; e.g. five texts and three
                // strings leave texts 3 and 4 empty.
                foreach (var elm in _valueTexts.Select((t, i) => new { t, i }))
                {
                    var formatted = value.ElementAtOrDefault(elm.i);
                    elm.t.text = formatted;
                }
            }
        }

        public ItemizedGainContentModel ViewModel { get { return (ItemizedGainContentModel) base.DataContext; } }

        protected override void SetData(object source)
        {
            // The this == null test relies on Unity's overloaded equality, which reports a
            // destroyed object as null, so a torn-down view is skipped.
            if(source == null || this == null)
                return;

            var data = source as ItemizedGainContentModel;
            if(data == null)
                throw new System.InvalidCastException(source.GetType() + " can't cast Belsavio.ItemizedGainContentModel");

            // The base stores the data context before the fields are filled, so ViewModel and
            // later change notifications see this model.
            base.SetData(source);

            SetData(data);
        }

        private void SetData(ItemizedGainContentModel data)
        {
            this.Code = data.Code;
            this.Name = data.Name;
            this.Total = data.Total;
            this.Gains = data.Gains;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = base.DataContext as ItemizedGainContentModel;
            if(data == null)
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = base.DataContext as ItemizedGainContentModel;
            if(data == null)
                return;

            // Only the property named in the event is re-read from the model; any other name
            // leaves the view unchanged.
            if(e.PropertyName == "Code")
                this.Code = data.Code;
            if(e.PropertyName == "Name")
                this.Name = data.Name;
            if(e.PropertyName == "Total")
                this.Total = data.Total;
            if(e.PropertyName == "Gains")
                this.Gains = data.Gains;
        }
    }

    public class ItemizedGainContentModel
    {
        ItemizedGain _gain;

        public ItemizedGainContentModel(DataModels.ItemizedGain gain)
        {
            _gain = gain;
        }

        public AbilityCode Code
        {
            // Each property reads the wrapped gain on every access, so nothing is cached here.
            get { return _gain.DisplayMaster.Code; }
        }

        public string Name
        {
            get { return _gain.DisplayMaster.Name; }
        }

        public string Total
        {
            get { return _gain.FormattedTotal; }
        }

        public string[] Gains
        {
            get
            {
                // A new array is built on each read; its first row is always the fixed "100%" base
                // value.
                return new string[]{
                    "100%",
                    _gain.FormattedHero,
                    _gain.FormattedResearch,
                    _gain.FormattedBuilding,
                    _gain.FormattedBoost,
                };
            }
        }
    }
}
