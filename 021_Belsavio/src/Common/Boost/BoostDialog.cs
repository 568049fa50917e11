/*
 * A dialog that shows a model's IBoostCategoryContentModel sequence in a ListView, with a
 * localized title and a Back button that closes it. It follows the model through context changes
 * and "Items" change notifications, and also applies a model that is already present at start.
 */
namespace Belsavio.Common.Boost
{
    using System;
    using System.Collections;
    using System.Reactive.Linq;
    using System.Collections.Generic;
    using WelneLio;
    using WelneLio.UI.Controls.BindingTarget;
    using WelneLio.UI.Controls;
    using TaskNavigation.Navigatables.Dialogs;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using Belsavio.DataModels;
    
    
    [DataContextTypeAttribute(typeof(BoostDialogModel))]
    public class BoostDialog : DialogBase, IDataContextType
    {
        
        [SerializeField()]
        private Text _titleText;
        
        [SerializeField()]
        private ListView _contentListView;
        
        [SerializeField()]
        private CommonButton _returnButton;
        
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(BoostDialogModel);
            }
        }

        public BoostDialogModel ViewModel
        {
            get
            {
                return ((BoostDialogModel)(this.DataContext));
            }
        }
        
        /// <summary>
        /// Subscribes first and then applies the current model once, so a context set before start
        /// and one set later both reach the list view.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(((e) => 
            {
                var vm = this.ViewModel;
                if ((vm == null))
                {
                    return;
                }
                // Skipped when the context is cleared to null, so the list keeps its previous
                // items in that case.
                this.SetItems(vm != null ? vm.Items : null);
            }));
            base.SourcePropertyChangedEvent.Subscribe(((e) => 
            {
                var vm = this.ViewModel;
                switch (e.EventArgs.PropertyName)
                {
                    case "Items":
                        // Here a missing model passes null to the list view instead of being
                        // skipped.
                        this.SetItems(vm != null ? vm.Items : null);
                        break;
                }
            }));
            var model = this.ViewModel;
            if ((model == null))
            {
                return;
            }
            this.SetItems(model != null ? model.Items : null);
        }
        
        protected override void StartInternal()
        {
              // カテゴリ一覧ダイアログ
            base.StartInternal();
            OnStart();
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition.Boost;
            this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
            // Closes with no result; choosing items inside the list is left to the content models
            // bound to the list view.
            this._returnButton.Click.Subscribe(((_) => 
            {
                base.Close();
            }));
        }

        private void SetItems(IEnumerable<IBoostCategoryContentModel> value)
        {
            // The whole sequence becomes the list view's DataContext, so every item is created by
            // the list from this one value.
            this._contentListView.DataContext = value;
        }
    }
}
