/*
 * Shows one valiant's core abilities as a header name and a list of condition rows, and reports a
 * picked ability to its listener. OnStart binds the same way as the skin cell view. A new data
 * context rewires the list result and repaints both parts, a source property change repaints the
 * named part, and a model already set is applied at once. When the list emits a
 * ValiantCoreAbility, the view stores it in Result and then fires _Click with itself, so the
 * listener reads Result from the sender.
 */
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantStatusCoreAbilityValiantContentModel))]
    public class ValiantStatusCoreAbilityValiantContent : CommonView, IDataContextType, IViewResult<ValiantCoreAbility>
    {
        [SerializeField]
        private Text _headerText;
        [SerializeField]
        private List<Text> _subHeaderTexts;
        [SerializeField]
        private ListView _contentListView;

        /// <summary>
        /// Must name the same model type as the DataContextType attribute above.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(ValiantStatusCoreAbilityValiantContentModel);

        public ValiantStatusCoreAbilityValiantContentModel ViewModel
        {
            get { return (ValiantStatusCoreAbilityValiantContentModel)DataContext; }
        }

        #region behaviour methods
        private void OnStart()
        {
            // ViewModelの変更を反映します。
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns early and keeps the previous header and list.
                if (this.ViewModel == null) return;
                SetBindingThis(this.ViewModel);
                // 各プロパティを初期化する。
                SetValiantTemplateName(this.ViewModel == null ? default(string) : this.ViewModel.ValiantTemplateName);
                SetAbilityContentModels((this.ViewModel == null ? default(ValiantStatusCoreAbilityConditionContentModel[]) : this.ViewModel.AbilityContentModels));
            });

            // ViewModelのプロパティ変更を反映します。
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Names are matched with nameof, and any other name is ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ValiantStatusCoreAbilityValiantContentModel.ValiantTemplateName):
                        SetValiantTemplateName(this.ViewModel == null ? default(string) : this.ViewModel.ValiantTemplateName);
                        break;
                    case nameof(ValiantStatusCoreAbilityValiantContentModel.AbilityContentModels):
                        SetAbilityContentModels((this.ViewModel == null ? default(ValiantStatusCoreAbilityConditionContentModel[]) : this.ViewModel.AbilityContentModels));
                        break;
                }
            });

            // ViewModelを初めに反映させます。
            if (this.ViewModel != null)
            {
                SetBindingThis(this.ViewModel);
                // 各プロパティを初期化する。
                SetValiantTemplateName(this.ViewModel == null ? default(string) : this.ViewModel.ValiantTemplateName);
                SetAbilityContentModels((this.ViewModel == null ? default(ValiantStatusCoreAbilityConditionContentModel[]) : this.ViewModel.AbilityContentModels));
            }
        }

        /// <summary>
        /// Holds the last ability chosen in the list, and it keeps that value across data context
        /// changes.
        /// </summary>
        public ValiantCoreAbility Result { private set; get; }

        protected override void StartInternal()
        {
            // Binding and the first paint come first, then the fixed column headings. The heading
            // list must hold at least three Text entries, because indices 0 to 2 are written and a
            // shorter list throws ArgumentOutOfRangeException.
            OnStart();

            // 静的なText
            _subHeaderTexts[0].text = ScriptLocalization.TermDefinition_Common.Contents;
            _subHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _subHeaderTexts[2].text = ScriptLocalization.TermDefinition_Common.Release;
        }
        #endregion

        #region setter methods
        /// <summary>
        /// ViewModelの設定を行います。
        /// </summary>
        /// <param name="value"></param>
        private void SetBindingThis(ValiantStatusCoreAbilityValiantContentModel value)
        {
            // タッチイベントをブロードキャスティングします。
            this.DataContextDisposables.Add(this._contentListView.SubscribeResult<ValiantCoreAbility>(x => SendResult(x)));
        }

        private void SendResult(ValiantCoreAbility value)
        {
            // Result is set before _Click fires, so a listener that reads it from the sender sees
            // this choice.
            this.Result = value;
            this._Click.OnNext(this);
        }

        /// <summary>
        /// ValiantTemplateNameのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetValiantTemplateName(string value)
        {
            _headerText.text = value;
        }
        
        /// <summary>
        /// AbilityContentModelsのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetAbilityContentModels(ValiantStatusCoreAbilityConditionContentModel[] value)
        {
            // The array goes straight to the list view as its data context.
            this._contentListView.DataContext = value;
        }

        #endregion
    }
}
