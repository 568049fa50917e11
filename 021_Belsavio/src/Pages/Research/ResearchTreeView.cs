/*
 * Shows an ability tree with a return button, and lets a caller wait for either the return click
 * or the tree's Closed stream as a task. SetData checks that the incoming data context is an
 * AbilityTreeViewModel and then passes that same object to the nested tree view. StartInternal
 * sets the localized back label on the button. The two property-changed overrides call their base
 * versions and stop when the context is not the expected type.
 */
namespace Belsavio.Pages.Research
{
    using System;
    using System.ComponentModel;

    using UnityEngine;
    using UnityEngine.UI;

    using UniRx;

    using GeneratedCommon.Tasks;

    using WelneLio;
    using WelneLio.UI.Controls;

    [DataContextType(typeof(AbilityTreeViewModel))]
    public class ResearchTreeView : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region フィールド
        [SerializeField]
        private AbilityTreeView _treeView;
        [SerializeField]
        private CommonButton _returnButton;
        #endregion

        #region プロパティ
        #endregion

        #region IDataContextTypeの実装
        /// <summary>
        /// Gives the same type as the DataContextType attribute on the class, so the attribute and
        /// the interface always agree.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(AbilityTreeViewModel);
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// A direct cast, so a non-null DataContext of another type throws InvalidCastException,
        /// while a null context gives null.
        /// </summary>
        public AbilityTreeViewModel ViewModel
        {
            get
            {
                return (AbilityTreeViewModel)DataContext;
            }
        }
        #endregion

        protected override void StartInternal()
        {
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back; 
        }

        /// <summary>
        /// The nested tree view binds to the same view-model object, not to a copy made here.
        /// </summary>
        private void OnDataInitialized(AbilityTreeViewModel data)
        {
            _treeView.DataContext = data;
        }

        /// <summary>
        /// Sets the cancel sound before waiting, then waits on the button's Click stream through
        /// ToFirstTask with ct.
        /// </summary>
        internal System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        internal System.Threading.Tasks.Task AwaitClose(System.Threading.CancellationToken ct)
        {
            return _treeView.Closed.ToFirstTask(ct);
        }

        /// <summary>
        /// this == null is true for a destroyed Unity object, so a destroyed view ignores new data.
        /// A null source also returns without calling base, which leaves the current DataContext
        /// unchanged.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            AbilityTreeViewModel data = source as AbilityTreeViewModel;
            
            if (data == null)
            {
                // This throws before base.SetData runs, so a wrong type never replaces the current
                // context.
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.AbilityTreeViewModel");
            }

            // Base runs first so that DataContext is already set when the data is forwarded to the
            // tree view.
            base.SetData(source);
            SetData(data);
        }

        private void SetData(AbilityTreeViewModel data)
        {
            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = DataContext as AbilityTreeViewModel;
            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as AbilityTreeViewModel;
            if (data == null)
            {
                return;
            }
        }
    }
}
