/*
 * Page model for combining one enhancer. From an enhancer id it derives the combination info, two
 * slot models (base and result), one comparison row per ability, and the required-material rows,
 * and exposes each as a property that raises change notifications. All of this bindable state sits
 * in one NotifyRecord struct, and every setter passes a reference to that struct's field into
 * SetProperty. The four-argument constructor calls Invalidate to fill the state. The one-argument
 * constructor sets only the group model and leaves every property at its default. The combine
 * action itself is forwarded to the smithy model together with the group's equipment id.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    public class SmithyCombineEnhancerPageModel : GeneratedCommon.Data.BindableBase
    {
        /// <summary>
        /// Holds all the bindable values. The property setters modify this field's members in place
        /// through ref arguments.
        /// </summary>
        private NotifyRecord _value;
        private readonly SmithyCombineEnhancerGroupModel _groupModel;
        private readonly SmithyModel _smithy;

        public SmithyCombineEnhancerPageModel(SmithyCombineEnhancerGroupModel groupModel)
        {
            _groupModel = groupModel;
        }

        /// <summary>
        /// IsEquiped is assigned before Invalidate because Invalidate reads it when building the
        /// combination info.
        /// </summary>
        public SmithyCombineEnhancerPageModel(
            SmithyCombineEnhancerGroupModel groupModel, SmithyModel smithy, int enhancerId, bool isEquipped)
        {
            _groupModel = groupModel;
            _smithy = smithy;
            IsEquiped = isEquipped;
            Invalidate(enhancerId);
        }

        #region NotifyRecord

        private struct NotifyRecord
        {
            public EnhancerCombinationInfo CombinationInfo;
            public SmithyCombineEnhancerContentModel[] ContentModels;
            public Common.ItemSufficiencyContentModel<DataModels.Enhancer>[] RequiredContentModels;
            public SmithyCombineEnhancerAbilityContentModel[] Abilities;
            public bool IsEquiped;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The event-args instances are created once and reused on every change. Their names must
        /// match the property names that the views switch on.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs CombinationInfoProperty =
            new System.ComponentModel.PropertyChangedEventArgs("CombinationInfo");
        private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty =
            new System.ComponentModel.PropertyChangedEventArgs("ContentModels");
        private static readonly System.ComponentModel.PropertyChangedEventArgs RequiredContentModelsProperty =
            new System.ComponentModel.PropertyChangedEventArgs("RequiredContentModels");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilitiesProperty =
            new System.ComponentModel.PropertyChangedEventArgs("Abilities");
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsEquipedProperty =
            new System.ComponentModel.PropertyChangedEventArgs("IsEquiped");

        public EnhancerCombinationInfo CombinationInfo
        {
            get
            {
                return _value.CombinationInfo;
            }
            set
            {
                SetProperty(ref _value.CombinationInfo, value, CombinationInfoProperty);
            }
        }

        public SmithyCombineEnhancerContentModel[] ContentModels
        {
            get
            {
                return _value.ContentModels;
            }
            set
            {
                SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
            }
        }

        public Common.ItemSufficiencyContentModel<DataModels.Enhancer>[] RequiredContentModels
        {
            get
            {
                return _value.RequiredContentModels;
            }
            set
            {
                SetProperty(ref _value.RequiredContentModels, value, RequiredContentModelsProperty);
            }
        }

        public SmithyCombineEnhancerAbilityContentModel[] Abilities
        {
            get
            {
                return _value.Abilities;
            }
            set
            {
                SetProperty(ref _value.Abilities, value, AbilitiesProperty);
            }
        }

        public bool IsEquiped
        {
            get
            {
                return _value.IsEquiped;
            }
            set
            {
                SetProperty(ref _value.IsEquiped, value, IsEquipedProperty);
            }
        }

        public SmithyCombineEnhancerGroupModel GroupModel
        {
            get
            {
                return _groupModel;
            }
        }

        /// <summary>
        /// The selection is stored in the shared group model, not in this page's record, so setting
        /// it raises no PropertyChanged from this class.
        /// </summary>
        internal int? SelectedEnhancerId
        {
            get
            {
                return _groupModel.SelectedEnhancerId;
            }
            set
            {
                _groupModel.SelectedEnhancerId = value;
            }
        }

        #endregion

        /// <summary>
        /// The steps run in order: CombinationInfo is assigned first, because the base item, the
        /// result lookup and the required materials are all read from it. When CanCombine is false,
        /// the result enhancer is null, the second slot shows the empty state, and each ability row
        /// gets no combined value.
        /// </summary>
        public void Invalidate(int enhancerId)
        {
            CombinationInfo = _smithy.Stackables.GetEnhancerOrDummy(enhancerId).GetCombineInfo(IsEquiped);
            var baseEnhancer = CombinationInfo.BaseItem;
            var combinedEnhancer = CombinationInfo.CanCombine ? _smithy.Stackables.GetEnhancerOrDummy(CombinationInfo.CombinedItem.Id) : null;
            var baseContentModel = new SmithyCombineEnhancerContentModel(baseEnhancer, true);
            var combinedContentModel = new SmithyCombineEnhancerContentModel(combinedEnhancer, false);
            ContentModels = new[] { baseContentModel, combinedContentModel };

            // With a result enhancer present, the row keys come from the base and result ability
            // collections joined with their + operator. Otherwise they come from the base enhancer
            // alone.
            var keysMaster = combinedEnhancer != null ? baseEnhancer.Abilities + combinedEnhancer.Abilities : baseEnhancer.Abilities;
            IEnumerable<AbilityCode> viewCode = keysMaster.Keys;

            Abilities = ToAbilityContentModels(baseEnhancer, combinedEnhancer, viewCode);

            // The argument false is passed to CreateRequiredContentModels, and the sequence it
            // returns is materialized into an array for binding.
            RequiredContentModels = CombinationInfo.CreateRequiredContentModels(false).ToArray();
        }

        /// <summary>
        /// Builds one row per ability code. Each row pairs the base enhancer's display with the
        /// result enhancer's display, or with null when there is no result.
        /// </summary>
        private SmithyCombineEnhancerAbilityContentModel[] ToAbilityContentModels(
            DataModels.Enhancer en, DataModels.Enhancer combinedEn, IEnumerable<AbilityCode> viewCode)
        {
            var abilities =
                from code in viewCode
                let displayMaster = en.CreateAbilityDisplay(code)
                let combinedDisplayMaster = combinedEn != null ? combinedEn.CreateAbilityDisplay(code) : null
                select new SmithyCombineEnhancerAbilityContentModel(displayMaster, combinedDisplayMaster);

            return abilities.ToIndexedArray();
        }

        /// <summary>
        /// Returns the smithy model's task and does not refresh this page. After it completes,
        /// callers need to call Invalidate to show the new state.
        /// </summary>
        public Task CombineEnhancerAsync(DataModels.Enhancer enhancer)
        {
            return _smithy.CombineEnhancerAsync(enhancer, _groupModel.EquipmentId);
        }
    }
}
