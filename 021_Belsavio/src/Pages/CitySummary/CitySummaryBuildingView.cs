/*
 * Shows the building list screen: buildings inside and outside the city in two list views, with
 * localized headers and a back button. OnInitialized writes the fixed label texts. SetData checks
 * the view model type and hands each building sequence to its list view. SourcePropertyChanged
 * reassigns only the sequence whose name was raised. AwaitReturn lets the caller wait for the back
 * button.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    [DataContextType(typeof(CitySummaryBuildingViewModel))]
    public class CitySummaryBuildingView : CommonView,
        IDataContextType
    {
        [SerializeField]
        private Text _titleText = null;

        /// <summary>
        /// Element 0 is the inside header and element 1 the outside header. Fewer than two elements
        /// makes OnInitialized throw ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<Text> _headerTexts = null;

        [SerializeField]
        private System.Collections.Generic.List<Text> _levelLabelTexts = null;

        [SerializeField]
        private System.Collections.Generic.List<Text> _powerLabelTexts = null;

        /// <summary>
        /// Element 0 holds inside buildings and element 1 outside buildings. Both setters index
        /// this list directly, so it needs at least two entries.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<ListView> _contentListViews = null;

        [SerializeField]
        private CommonButton _returnButton = null;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(CitySummaryBuildingViewModel); }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.ListOfBuilding;
            this._headerTexts[0].text = ScriptLocalization.TermDefinition.InsideBuilding;
            this._headerTexts[1].text = ScriptLocalization.TermDefinition.OutsideBuilding;
            // Every level label gets the same text, and likewise every power label on the next
            // line, so the lists may have any length.
            this._levelLabelTexts.ForEach(x => x.text = ScriptLocalization.TermDefinition.Level);
            this._powerLabelTexts.ForEach(x => x.text = ScriptLocalization.TermDefinition.Power);
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        [BindingProperty("InsideBuildingContentModels")]
        public System.Collections.Generic.IEnumerable<CitySummaryBuildingContentModel> InsideBuildingContentModels
        {
            set
            {
                var view = this._contentListViews[0];
                // ToArray copies the sequence into a new array, which becomes the list view's
                // whole DataContext each time. A null sequence makes ToArray throw
                // ArgumentNullException.
                view.DataContext = value.ToArray();
            }
        }

        [BindingProperty("OutsideBuildingContentModels")]
        public System.Collections.Generic.IEnumerable<CitySummaryBuildingContentModel> OutsideBuildingContentModels
        {
            set
            {
                var view = this._contentListViews[1];
                view.DataContext = value.ToArray();
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting, so the click that completes the task plays
            // it.
            _returnButton.Sound = SoundEffectNames.Cancel;
            // Only the first click after this call completes the task, and ct is passed on for
            // cancellation. Waiting for another click needs a new call.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public CitySummaryBuildingViewModel ViewModel
        {
            get { return (CitySummaryBuildingViewModel)this.DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source or a destroyed component (Unity's == override) leaves the lists
            // unchanged.
            if (source == null || this == null)
                return;

            var dataContext = source as CitySummaryBuildingViewModel;

            if (dataContext == null)
                throw new System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Pages.CitySummary.CitySummaryBuildingViewModel");

            base.SetData(source);
            this.SetData
            (
                dataContext
            );
        }

        private void SetData
        (
            CitySummaryBuildingViewModel data
        )
        {
            this.InsideBuildingContentModels = data.InsideBuildingContentModels;
            this.OutsideBuildingContentModels = data.OutsideBuildingContentModels;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var src = this.DataContext as CitySummaryBuildingViewModel;

            if (src == null)
                return;

        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var src = this.DataContext as CitySummaryBuildingViewModel;
            if (src == null)
                return;

            // Each name is checked on its own, so a change raises work only on the matching list
            // view.
            if (e.PropertyName == "InsideBuildingContentModels")
                this.InsideBuildingContentModels = src.InsideBuildingContentModels;

            if (e.PropertyName == "OutsideBuildingContentModels")
                this.OutsideBuildingContentModels = src.OutsideBuildingContentModels;
        }
    }
}
