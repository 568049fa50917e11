/*
 * Shows one ability category: the category's formatted name goes into the header, and its ability
 * content models fill a list view. Data arrives either all at once through SetData or one property
 * at a time through SourcePropertyChanged. Both paths go through the write-only Category and
 * AbilityContentModels setters.
 */
namespace Belsavio.Pages.Valiant
{
    using System;
    using System.Threading;
    using I2.Loc;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(ValiantStatusAbilityCategoryContentModel))]
    public class ValiantStatusAbilityCategoryContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _headerText;

        [SerializeField]
        private Text _rateLabelText;

        [SerializeField]
        private ListView _contentListView;

        Type IDataContextType.DataContextType => typeof(ValiantStatusAbilityCategoryContentModel);

        [BindingProperty(nameof(ValiantStatusAbilityCategoryContentModel.Category))]
        public DataModels.AbilityDisplayCategory Category
        {
            // Write-only; the category is not kept, and only its Format() text is shown.
            set { this._headerText.text = value.Format(); }
        }

        [BindingProperty(nameof(ValiantStatusAbilityCategoryContentModel.AbilityContentModels))]
        public AbilityContentModel[] AbilityContentModels
        {
            set { this._contentListView.ItemsSource = value; }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // The rate label is a fixed localized term, set once at initialization and not bound
            // to the model.
            _rateLabelText.text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
        }

        public ValiantStatusAbilityCategoryContentModel ViewModel
        {
            get
            {
                return (ValiantStatusAbilityCategoryContentModel)this.DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // For a UnityEngine.Object, this == null is true once the object has been destroyed,
            // so a destroyed view ignores the data. A null source is ignored in the same way.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as ValiantStatusAbilityCategoryContentModel;
            if (data == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof(ValiantStatusAbilityCategoryContentModel));
            }
            base.SetData(source);
            // The static type of data makes this call resolve to the private overload rather than
            // recurse. It runs after base.SetData, so both setters are applied from the new model.
            this.SetData(data);
        }

        void SetData(ValiantStatusAbilityCategoryContentModel data)
        {
            this.Category = data.Category;
            this.AbilityContentModels = data.AbilityContentModels;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var d = this.DataContext as ValiantStatusAbilityCategoryContentModel;
            if (d == null)
            {
                return;
            }

        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var d = this.DataContext as ValiantStatusAbilityCategoryContentModel;
            if (d == null)
            {
                return;
            }

            // The two property names are checked separately, and any other name leaves the display
            // unchanged.
            if (e.PropertyName == nameof(ValiantStatusAbilityCategoryContentModel.Category))
            {
                this.Category = d.Category;
            }

            if (e.PropertyName == nameof(ValiantStatusAbilityCategoryContentModel.AbilityContentModels))
            {
                this.AbilityContentModels = d.AbilityContentModels;
            }
        }
    }
}
