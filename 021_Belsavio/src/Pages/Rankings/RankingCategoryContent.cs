/*
 * Unity view for one ranking category: a header with the category name, a nested list of ranking
 * entries, and a button labelled with the top-N count. SetData checks the type, sets Name and
 * ContentModels, and then wires the button. Pressing the button stores the category's RankingId in
 * Result and raises _Click with this view, so a listener can read Result through IViewResult<int>
 * to learn which ranking was chosen. SourcePropertyChanged reapplies Name and ContentModels when
 * the model reports changes to them.
 */
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Rankings
{
    [WelneLio.DataContextType(typeof(RankingCategoryContentModel))]
    public class RankingCategoryContent : CommonView, IDataContextType, IViewResult<int>
    {
        [SerializeField]
        Text _headerText;

        [SerializeField]
        CommonButton _rankingButton;

        [SerializeField]
        ListView _contentListView;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(RankingCategoryContentModel); }
        }

        void OnDataInitialized(RankingCategoryContentModel data)
        {
            // The localized TopFormat is filled with DetailViewQuantity each time data is bound.
            _rankingButton.Label = string.Format(I2.Loc.ScriptLocalization.TermDefinition_RankingCategoryContent.TopFormat, data.DetailViewQuantity);

            DataContextDisposables.Add(
                _rankingButton.Click.Subscribe(() =>
                {
                    // Result is set before _Click fires, so a listener that reads Result during
                    // the event already sees this category's id.
                    Result = data.RankingId;
                    _Click.OnNext(this);
                }));
        }

        [WelneLio.BindingProperty("Name")]
        public string Name
        {
            set { _headerText.text = value; }
        }

        [WelneLio.BindingProperty("ContentModels")]
        public Views.Ranking.RankingContentModel[] ContentModels
        {
            set { _contentListView.DataContext = value; }
        }

        /// <summary>
        /// Stays 0 until the button is pressed, and then keeps the last pressed RankingId.
        /// </summary>
        public int Result
        {
            get; private set;
        }

        public RankingCategoryContentModel ViewModel
        {
            get { return (RankingCategoryContentModel)DataContext; }
        }

        #region Implementation of AsyncFrameworkElement

        protected override void SetData(object source)
        {
            // A destroyed component compares equal to null in Unity, so it skips binding.
            if(source == null || this == null) return;
            var data = source as RankingCategoryContentModel;
            // Any model of another type throws, and the message names the received type.
            if(data == null) throw new System.InvalidCastException(string.Format("{0} can't cast Belsavio.Pages.Rankings.RankingCategoryContentModel", source.GetType()));
            base.SetData(source);
            SetData(data);
        }

        void SetData(RankingCategoryContentModel data)
        {
            Name = data.Name;
            ContentModels = data.ContentModels;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as RankingCategoryContentModel;
            if(data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as RankingCategoryContentModel;
            if(data == null) return;
            // Name and ContentModels are refreshed separately, each only when its own property
            // name is reported.
            if(e.PropertyName == "Name")
                Name = data.Name;
            if(e.PropertyName == "ContentModels")
                ContentModels = data.ContentModels;
        }

        #endregion
    }
}
