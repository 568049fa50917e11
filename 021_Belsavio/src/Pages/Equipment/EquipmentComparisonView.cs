/*
 * Hosts the equipment comparison page: a title, a list with one comparison panel per equipment
 * model, an equip button and a back button. The page model's array goes to the list when the
 * context is set or replaced. The caller drives the page by awaiting AwaitReturn or
 * AwaitEquipmentChanging, each of which completes on the first click of its button. The equip path
 * also chains the model's AddEquipmentAsync after the click.
 */
using WelneLio.UI.Controls;
using System;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.DataModels;
using System.Threading.Tasks;
using System.Threading;
using WelneLio;
using GeneratedCommon.Tasks;
using System.Collections.Generic;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.Collections;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentComparisonPageModel))]
    public class EquipmentComparisonView : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private ListView _contentListView;
        [SerializeField]
        private List<CommonButton> _footerButtons;
        [SerializeField]
        private CommonButton _returnButton;

        #region IDataContext
        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentComparisonPageModel); }
        }
        public EquipmentComparisonPageModel ViewModel
        {
            get { return (EquipmentComparisonPageModel)DataContext; }
        }
        #endregion
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetEquipmentModels(ViewModel?.EquipmentModels);
            });

            if (ViewModel != null)
            {
                SetEquipmentModels(ViewModel?.EquipmentModels);
            }
        }
        /// <summary>
        /// The equip button is the first entry of the serialized footer list, so that list must
        /// hold at least one button.
        /// </summary>
        public CommonButton ChangeButton
        {
            get { return _footerButtons[0]; }
        }
        /// <summary>
        /// Labels are set after OnStart and are localized strings, independent of the model.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonView.CompareEquipment;
            ChangeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_EquipmentComparisonView.Equip;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }
        /// <summary>
        /// CanEquip is read only when the models are bound, so the equip button's enabled state
        /// refreshes only when the context is set or replaced.
        /// </summary>
        private void SetEquipmentModels(EquipmentComparisonContentModel[] value)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            ChangeButton.Interactable = ViewModel.CanEquip;
            _contentListView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }
        /// <summary>
        /// The click task is chained to the model's add-equipment call, so the returned task covers
        /// both the click and the equip request. The token is passed to the wait for the click.
        /// </summary>
        public Task AwaitEquipmentChanging(CancellationToken ct)
        {
            return ChangeButton.Click.ToFirstTask(ct)
                .OnSuccessWithTask(() => ViewModel.AddEquipmentAsync());
        }
    }
}
