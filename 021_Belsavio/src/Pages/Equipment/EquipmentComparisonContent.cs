/*
 * Shows one side of an equipment comparison: a status header, the equipment thumbnail, its name
 * and required level, and three ability lists for base, awaken and card abilities. When the bound
 * model is set or replaced, it fills every part in one pass. Nothing here listens for property
 * changes, so edits inside an already bound model appear only after the context is replaced.
 * Labels that never depend on the model are set once in OnInitialized. The ability header depends
 * on the comparison type, so it is set again with every model.
 */
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.DataModels;
using System.Threading;
using WelneLio;
using GeneratedCommon.Tasks;
using System.Linq;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentComparisonContentModel))]
    public class EquipmentComparisonContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _statusHeaderText;

        [SerializeField]
        private ContentControl _thumbnailContentControl;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _levelLabelText;

        [SerializeField]
        private Text _levelText;

        [SerializeField]
        private Text _abilityHeaderText;

        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private Text _instanceAbilityHeaderText;

        [SerializeField]
        private ListView _instanceAbilityListView;

        [SerializeField]
        private Text _enhancerAbilityHeaderText;

        [SerializeField]
        private ListView _enhancerAbilityListView;

        #region IDataContext
        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentComparisonContentModel); }
        }
        public EquipmentComparisonContentModel ViewModel
        {
            get { return (EquipmentComparisonContentModel)DataContext; }
        }
        #endregion
        /// <summary>
        /// Both the subscription and the direct call apply the model, so it is shown whether it was
        /// assigned before or after Start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared context leaves the previous content on screen.
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetStatus(ViewModel?.Status);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
                SetInstanceAbilityContentModels(ViewModel?.InstanceAbilityContentModels);
                SetEnhancerContentModels(ViewModel?.EnhancerContentModels);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetStatus(ViewModel?.Status);
                SetAbilityContentModels(ViewModel?.AbilityContentModels); SetInstanceAbilityContentModels(ViewModel?.InstanceAbilityContentModels);
                SetEnhancerContentModels(ViewModel?.EnhancerContentModels);
            }
        }
        protected override void StartInternal()
        {
            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _levelLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _instanceAbilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.AwakenAbility;
            _enhancerAbilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.CardAbility;
        }

        /// <summary>
        /// An upgrade comparison labels the first list as equipment abilities; every other
        /// comparison type labels it as the ability total.
        /// </summary>
        private void SetBindingThis(EquipmentComparisonContentModel value)
        {
            _abilityHeaderText.text = value.Status.Type == ComparisonType.Upgrade ? I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentAbility : I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.AbilityTotal;
        }

        private void SetStatus(EquipmentComparisonStatus value)
        {
            _statusHeaderText.text = GetHeaderText(value);
        }

        /// <summary>
        /// The header depends on the comparison type and on which side this panel shows. IsBase
        /// true gives the current item's label (equipped, before enhancement, before evolution),
        /// and false gives the candidate's (selected, after enhancement, after evolution). For
        /// example, Evolution with IsBase false shows the after-evolution label. An unlisted type
        /// gives an empty header.
        /// </summary>
        private string GetHeaderText(EquipmentComparisonStatus status)
        {
            switch (status.Type)
            {
                case ComparisonType.Changing:
                    return status.IsBase ? I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.Equipped : I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.Selected;
                case ComparisonType.Upgrade:
                    return status.IsBase ? I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.BeforeEnhance : I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.AfterEnhance;
                case ComparisonType.Evolution:
                    return status.IsBase ? I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.BeforeEvolution : I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonContent.AfterEvolution;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// The thumbnail control receives the whole content model, while the name and level texts
        /// read from the wrapped equipment. The level shown is the equipment's required level,
        /// written as a plain integer.
        /// </summary>
        private void SetEquipment(EquipmentContentModel value)
        {
            _thumbnailContentControl.DataContext = value;
            _levelText.text = value.Equipment.RequiredLevel.ToString();
            _nameText.text = value.Equipment.Name;
        }
        /// <summary>
        /// The base ability list is always visible and is not passed through EmptyIfNull, so the
        /// model must supply a sequence here.
        /// </summary>
        private void SetAbilityContentModels(IEnumerable<EquipmentComparisonAbilityContentModel> value)
        {
            _abilityListView.DataContext = value.ToArray();
        }
        private void SetInstanceAbilityContentModels(IEnumerable<EquipmentComparisonAbilityContentModel> value)
        {
            // The awaken list is hidden when it has no entries, including when the sequence is
            // null. It then receives an empty array, so no earlier rows stay bound. The sequence
            // is enumerated twice, once by Any and once by ToArray.
            _instanceAbilityListView.gameObject.SetActive(value.EmptyIfNull().Any());
            _instanceAbilityListView.DataContext = value.EmptyIfNull().ToArray();
        }
        private void SetEnhancerContentModels(IEnumerable<EquipmentComparisonAbilityContentModel> value)
        {
            // Card abilities follow the same hide-when-empty rule as the awaken abilities.
            _enhancerAbilityListView.gameObject.SetActive(value.EmptyIfNull().Any());
            _enhancerAbilityListView.DataContext = value.EmptyIfNull().ToArray();
        }
    }
}
