/*
 * View model for one accordion group, built from an AbilityCodeGroup and a CityAbility. It keeps
 * the group's label, one row model for each ability code whose computed value is nonzero, and an
 * expanded flag. IsExpanded is the only property that raises change notifications. Index is
 * assigned from outside through IIndexedContentModel.
 */
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio
{
    public class AbilityAccordionContentModel
         : DisposeOnDetachingBindableBase
         , IIndexedContentModel
    {
        public AbilityAccordionContentModel(AbilityCodeGroup group, CityAbility cityAbility, bool isExpanded)
        {
            Title = group.Label;
            // The rows are computed once, here; the array does not follow later changes to
            // cityAbility.
            AbilityContentModels = CreateAbilityContentModels(group.AbilityCodes, cityAbility).ToIndexedArray();
            IsExpanded = isExpanded;
        }

        #region property IsExpanded

        static readonly System.ComponentModel.PropertyChangedEventArgs IsExpandedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsExpanded");

        public bool IsExpanded
        {
            get { return _value.IsExpanded; }
            // Notifies through the shared static IsExpandedProperty args, which
            // AbilityAccordionContent matches by the name "IsExpanded".
            set { SetProperty(ref _value.IsExpanded, value, IsExpandedProperty); }
        }

        #endregion

        #region Title

        /// <summary> Title </summary>
        public string Title { get; private set; }

        #endregion


        #region AbilityContentModels

        /// <summary> AbilityContentModel </summary>
        public AbilityContentModel[] AbilityContentModels { get; private set; }

        #endregion


        #region Index

        /// <summary> Index </summary>
        public int Index { get; set; }

        #endregion

        struct NotifyRecord
        {
            public bool IsExpanded;
        }

        private NotifyRecord _value = new NotifyRecord();

        IEnumerable<AbilityContentModel> CreateAbilityContentModels(long[] abilityCodes, CityAbility cityAbility)
        {
            // Codes are decoded lazily, one per iteration, as ToIndexedArray pulls them.
            foreach (var ac in abilityCodes.Select(x => AbilityCode.Decode(x)))
            {
                var value = 0;

                // The decoded type picks which CityAbility getter supplies the value; any other
                // type leaves value at 0.
                switch (ac.Type)
                {
                    case AbilityType.ActiveBoostedGainedValue:
                        value = cityAbility.GetActiveBoostedGainedValue(ac);
                        break;
                    case AbilityType.ActiveBoostedGain:
                        value = cityAbility.GetActiveBoostedGain(ac);
                        break;
                    case AbilityType.ActiveBoost:
                        value = cityAbility.GetActiveBoost(ac);
                        break;
                }

                // Codes with a zero value or an unhandled type produce no row, so a group can end
                // up with an empty array, which the accordion shows as None.
                if (value == 0)
                {
                    continue;
                }

                yield return new AbilityContentModel(new AbilityDisplay(ac, value, cityAbility.MasterRepository));
            }
        }
    }
}
