/*
 * Shows one hero ability in the charge coin shop. It displays the friendship level formatted into
 * a localized pattern, the ability name, and a list bound to the model's ContentModels. Binding
 * runs once at start if a model is present, and again whenever the data context is replaced.
 */
using System;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using I2.Loc;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopHeroAbilityContentModel))]
    public class ChargeCoinShopHeroAbilityContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _friendShipLevel;

        [SerializeField]
        private Text _abilityName;

        [SerializeField]
        private ListView _abilityList;

        Type IDataContextType.DataContextType => typeof(ChargeCoinShopHeroAbilityContentModel);

        public ChargeCoinShopHeroAbilityContentModel ViewModel => (ChargeCoinShopHeroAbilityContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(_ =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });
            // Ability and ContentModels changes are matched but do nothing, so edits to them
            // appear only after the whole model is replaced.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ChargeCoinShopHeroAbilityContentModel.Ability):
                        break;
                    case nameof(ChargeCoinShopHeroAbilityContentModel.ContentModels):
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(ChargeCoinShopHeroAbilityContentModel value)
        {
            // Ability must be set. Its Level is passed as the only argument to
            // FriendShipLevelFormat.
            _friendShipLevel.text = string.Format(ScriptLocalization.TermDefinition_ChargeCoinShopValiantDialog.FriendShipLevelFormat, value.Ability.Level);
            _abilityName.text = value.Ability.Name;
            _abilityList.DataContext = value.ContentModels;
        }
    }
}
