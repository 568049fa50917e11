/*
 * Unity view for one collapsible group of ability rows, bound to an AbilityAccordionContentModel.
 * StartInternal sets the localized sub-header, and OnStart subscribes to data-context replacement
 * and to model property changes, then applies any model that is already set. SetBindingThis copies
 * the title, the empty-list text and the rows into the controls, and wires the toggle back into
 * the model. SetIsExpanded pushes the model's flag into the toggle and the list's visibility. The
 * toggle is inverted: on means collapsed.
 */
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.ComponentModel;
using WelneLio.Support.Unity;
using I2.Loc;
using UnityEngine.UI;
using System;
using Belsavio.DataModels;



namespace Belsavio
{
    [DataContextType(typeof(AbilityAccordionContentModel))]
    public class AbilityAccordionContent
         : CommonView
         , IDataContextType
    {
        [SerializeField]
        private Text _headerText;

        [SerializeField]
        private Text _subHeaderText;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private CommonToggle _expansionToggle;


        Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityAccordionContentModel); }
        }

        /// <summary> ViewModel </summary>
        public new AbilityAccordionContentModel ViewModel
        {
            get { return (AbilityAccordionContentModel)DataContext; }
        }

        /// <summary> 初期化 </summary>
        private void OnStart()
        {
            // ViewModel に対する変更があった時に呼ばれます
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                // After a new model is bound, the toggle and the list are brought in line with its
                // IsExpanded value.
                SetIsExpanded(ViewModel?.IsExpanded == true);
            });

            // ViewModel の変化通知を受け取りたい時はこちらを使用
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "IsExpanded":
                        // ビューモデルの値が変わった時の処理
                        SetIsExpanded(ViewModel?.IsExpanded == true);
                        break;
                    // Title, AbilityContentModels and Index changes are ignored here; those fields
                    // refresh only when a new data context arrives.
                    case "Title":
                        break;
                    case "AbilityContentModels":
                        break;
                    case "Index":
                        break;
                }
            });

            // 既存の ViewModel がある場合の処理
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetIsExpanded(ViewModel?.IsExpanded == true);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
            // Set after OnStart and never touched by the model, so every model shows the same
            // sub-header.
            _subHeaderText.text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
        }

        private void SetBindingThis(AbilityAccordionContentModel value)
        {
            _headerText.text = value.Title;
            // EmptyIfNull makes a null row array count as empty, so both null and empty groups
            // show the localized None text instead of a blank list.
            _contentListText.text = value.AbilityContentModels.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_Common.None;
            _contentListView.DataContext = value.AbilityContentModels;
            // Inverted mapping: toggle on sets IsExpanded to false. For example, a model with
            // IsExpanded true shows the toggle off and the list active; turning the toggle on sets
            // IsExpanded false, which raises IsExpanded and hides the list through SetIsExpanded.
            // The subscription is registered in DataContextDisposables rather than kept in a field
            // here.
            DataContextDisposables.Add(_expansionToggle.IsOnChanged.Subscribe(isOn => { value.IsExpanded = !isOn; }));
        }

        private void SetIsExpanded(bool value)
        {
            // Mirrors the inversion in SetBindingThis, so the toggle's state and the model's flag
            // stay opposite.
            _expansionToggle.IsOn = !value;
            _contentListView.gameObject.SetActive(value);
        }
    }
}
