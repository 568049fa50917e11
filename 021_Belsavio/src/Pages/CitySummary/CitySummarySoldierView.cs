/*
 * Binds a city-summary soldier screen to a CitySummarySoldierViewModel by copying each view-model
 * property into a matching Unity UI element. It copies every property at once when the data
 * context changes, and one property at a time when a named property change arrives. Eight content
 * slots in _contents each pair a group object, a header and a list view, and fixed indexes tie
 * each slot to one view-model collection. StartInternal wires these bindings through OnStart,
 * writes the fixed localized labels, and then subscribes a handler to each of six tab toggles.
 * Picking a tab retitles the page, resets scrolling and asks the view model to rebuild for that
 * soldier type, while AwaitReturn lets a caller wait for the back button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    [DataContextTypeAttribute(typeof(CitySummarySoldierViewModel))]
    public class CitySummarySoldierView : WelneLio.UI.Controls.CommonView, WelneLio.IDataContextType
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        ScrollRectManager _scrollRectManager;

        /// <summary>
        /// Slot layout used below: 0 basic abilities, 1 soldier itemization, 2 to 5 the four
        /// ability groups, 6 normal-defense itemization, 7 rally-defense itemization. The list
        /// therefore needs at least eight entries in this order.
        /// </summary>
        [SerializeField]
        List<ContentProperty> _contents;

        /// <summary>
        /// Indexes 0 through 9 are written, so at least ten entries are needed. Entry 0 is
        /// rewritten on every tab change by SetTextBySoldierType, and entries 1 to 9 are set once
        /// in StartInternal.
        /// </summary>
        [SerializeField]
        List<Text> _subLabelTexts;

        /// <summary>
        /// Holds TotalSoldierQuantity, while _soldierQuantityText2 and _soldierQuantityText3 hold
        /// the normal-defense and rally-defense totals.
        /// </summary>
        [SerializeField]
        Text _soldierQuantityText;

        [SerializeField]
        Text _soldierQuantityText2;

        [SerializeField]
        Text _soldierQuantityText3;

        /// <summary>
        /// Indexed through SoldierType.ToIndex(), and index 5 is also used directly, so at least
        /// six toggles are required.
        /// </summary>
        [SerializeField]
        List<CommonToggle> _tabToggles;

        [SerializeField]
        CommonButton _returnButton;

        /// <summary>
        /// Reports the same view-model type as the DataContextTypeAttribute on the class, so both
        /// places must change together.
        /// </summary>
        System.Type WelneLio.IDataContextType.DataContextType { get { return typeof(CitySummarySoldierViewModel); } }

        /// <summary>
        /// A null DataContext gives null here, but a non-null DataContext of any other type makes
        /// this cast throw InvalidCastException.
        /// </summary>
        public CitySummarySoldierViewModel ViewModel { get { return (CitySummarySoldierViewModel)DataContext; } }

        void OnStart()
        {
            // On a data-context switch every setter runs. A null view model returns early and
            // leaves whatever the previous context had displayed.
            DataContextChanged.Subscribe(dc =>
                                         {
                                             if (ViewModel == null)
                                             {
                                                 return;
                                             }
                                             SetBasicAbilityContentModels((ViewModel == null) ? null : ViewModel.BasicAbilityContentModels);
                                             SetSoldierItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierItemizationContentModel);
                                             SetTotalSoldierQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierQuantity);
                                             SetTotalSoldierInNormalDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInNormalDefenseQuantity);
                                             SetTotalSoldierInRallyDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInRallyDefenseQuantity);
                                             SetSoldierInNormalDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInNormalDefenseItemizationContentModel);
                                             SetSoldierInRallyDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInRallyDefenseItemizationContentModel);
                                             SetAbilityContentModelsWithFreeAndPresent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndPresent);
                                             SetAbilityContentModelsWithFreeAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsent);
                                             SetAbilityContentModelsWithFreeAndAbsentAndRallyAttack((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsentAndRallyAttack);
                                             SetAbilityContentModelsWithCaptureAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithCaptureAndAbsent);
                                             SetInitialType((ViewModel == null) ? SoldierType.Any : ViewModel.InitialType);
                                         });
            SourcePropertyChangedEvent.Subscribe(value =>
                                                 {
                                                     // The case strings must match the view-model
                                                     // property names exactly; any other property name
                                                     // falls through and changes nothing.
                                                     switch (value.EventArgs.PropertyName)
                                                     {
                                                         case "BasicAbilityContentModels":
                                                             SetBasicAbilityContentModels((ViewModel == null) ? null : ViewModel.BasicAbilityContentModels);
                                                             break;
                                                         case "SoldierItemizationContentModel":
                                                             SetSoldierItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierItemizationContentModel);
                                                             break;
                                                         case "TotalSoldierQuantity":
                                                             SetTotalSoldierQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierQuantity);
                                                             break;
                                                         case "TotalSoldierInNormalDefenseQuantity":
                                                             SetTotalSoldierInNormalDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInNormalDefenseQuantity);
                                                             break;
                                                         case "TotalSoldierInRallyDefenseQuantity":
                                                             SetTotalSoldierInRallyDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInRallyDefenseQuantity);
                                                             break;
                                                         case "SoldierInNormalDefenseItemizationContentModel":
                                                             SetSoldierInNormalDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInNormalDefenseItemizationContentModel);
                                                             break;
                                                         case "SoldierInRallyDefenseItemizationContentModel":
                                                             SetSoldierInRallyDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInRallyDefenseItemizationContentModel);
                                                             break;
                                                         case "AbilityContentModelsWithFreeAndPresent":
                                                             SetAbilityContentModelsWithFreeAndPresent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndPresent);
                                                             break;
                                                         case "AbilityContentModelsWithFreeAndAbsent":
                                                             SetAbilityContentModelsWithFreeAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsent);
                                                             break;
                                                         case "AbilityContentModelsWithFreeAndAbsentAndRallyAttack":
                                                             SetAbilityContentModelsWithFreeAndAbsentAndRallyAttack((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsentAndRallyAttack);
                                                             break;
                                                         case "AbilityContentModelsWithCaptureAndAbsent":
                                                             SetAbilityContentModelsWithCaptureAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithCaptureAndAbsent);
                                                             break;
                                                         case "InitialType":
                                                             SetInitialType((ViewModel == null) ? SoldierType.Any : ViewModel.InitialType);
                                                             break;
                                                     }
                                                 });
            // Covers a view model that was assigned before the subscriptions above existed, so the
            // screen starts filled rather than waiting for the next change.
            if (ViewModel != null)
            {
                SetBasicAbilityContentModels((ViewModel == null) ? null : ViewModel.BasicAbilityContentModels);
                SetSoldierItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierItemizationContentModel);
                SetTotalSoldierQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierQuantity);
                SetTotalSoldierInNormalDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInNormalDefenseQuantity);
                SetTotalSoldierInRallyDefenseQuantity((ViewModel == null) ? 0l : ViewModel.TotalSoldierInRallyDefenseQuantity);
                SetSoldierInNormalDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInNormalDefenseItemizationContentModel);
                SetSoldierInRallyDefenseItemizationContentModel((ViewModel == null) ? null : ViewModel.SoldierInRallyDefenseItemizationContentModel);
                SetAbilityContentModelsWithFreeAndPresent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndPresent);
                SetAbilityContentModelsWithFreeAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsent);
                SetAbilityContentModelsWithFreeAndAbsentAndRallyAttack((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithFreeAndAbsentAndRallyAttack);
                SetAbilityContentModelsWithCaptureAndAbsent((ViewModel == null) ? null : ViewModel.AbilityContentModelsWithCaptureAndAbsent);
                SetInitialType((ViewModel == null) ? SoldierType.Any : ViewModel.InitialType);
            }
        }

        protected override void StartInternal()
        {
            // OnStart runs before the fixed labels below. This is safe because
            // SetTextBySoldierType writes only headers 0, 1, 6 and 7 and sub-label 0, and none of
            // the lines below touch those.
            base.StartInternal();
            this.OnStart();
            // Headers for slots 2 to 5 do not depend on the selected tab, so they are localized
            // only once here.
            _contents[2].Header.text = ScriptLocalization.TermDefinition_Common.ValiantIsFreeAndPresent;
            _contents[3].Header.text = ScriptLocalization.TermDefinition_Common.ValiantIsFreeAndAbsent;
            _contents[4].Header.text = ScriptLocalization.TermDefinition_Common.ValiantIsFreeAndAbsentAndRallyAttack;
            _contents[5].Header.text = ScriptLocalization.TermDefinition_Common.ValiantIsCaptureAndAbsent;
            _subLabelTexts[1].text = ScriptLocalization.TermDefinition_Common.Total;
            _subLabelTexts[2].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _subLabelTexts[3].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _subLabelTexts[4].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _subLabelTexts[5].text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _subLabelTexts[6].text = ScriptLocalization.TermDefinition_Common.DefencePendingSoldierCount;
            _subLabelTexts[7].text = ScriptLocalization.TermDefinition_Common.DefencePendingSoldierCount;
            _subLabelTexts[8].text = ScriptLocalization.TermDefinition_Common.Total;
            _subLabelTexts[9].text = ScriptLocalization.TermDefinition_Common.Total;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            // One toggle per soldier type is labelled and subscribed, six in all. Each toggle is
            // found through ToIndex, so these types must map to distinct toggle indexes.
            this.InitializeTab(SoldierType.Any);
            this.InitializeTab(SoldierType.Infantry);
            this.InitializeTab(SoldierType.Ranged);
            this.InitializeTab(SoldierType.Cavalry);
            this.InitializeTab(SoldierType.Siege);
            this.InitializeTab(SoldierType.Defense);
        }

        /// <summary>
        /// Shows a tab set that depends on the starting type, then selects the toggle for that
        /// type.
        /// </summary>
        void SetInitialType(SoldierType value)
        {
            this.SetTextBySoldierType(value);
            if (value == SoldierType.Any)
            {
                // For Any, toggles 0 to 4 are made visible.
                for (var i = 0; i < 5; i++)
                {
                    this._tabToggles[i].gameObject.SetActive(true);
                }
            }
            else
            {
                // For a specific type only toggle 5 is activated here; the active state of the
                // other toggles is left as it was.
                this._tabToggles[5].gameObject.SetActive(true);
            }
            // If the toggle raises IsOnChanged, the subscription made in InitializeTab routes this
            // selection to ChangeTab.
            this._tabToggles[value.ToIndex()].IsOn = true;
        }

        void SetBasicAbilityContentModels(IEnumerable<AbilityContentModel> value)
        {
            // The group is hidden when the sequence is null or empty. The list view then gets an
            // empty array rather than null, and the sequence is enumerated twice.
            this._contents[0].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[0].ListView.DataContext = value.EmptyIfNull().ToArray();
        }

        void SetSoldierItemizationContentModel(IEnumerable<CitySummarySoldierItemizationContentModel> value)
        {
            // Slot 1 has no group visibility switch; its list view always receives the
            // materialized array.
            this._contents[1].ListView.DataContext = value.ToArray();
        }

        void SetTotalSoldierQuantity(long value)
        {
            // Shows the long value as text produced by ToSeparateString; a null view model reaches
            // here as 0.
            this._soldierQuantityText.text = value.ToSeparateString();
        }

        void SetTotalSoldierInNormalDefenseQuantity(long value)
        {
            this._soldierQuantityText2.text = value.ToSeparateString();
        }

        void SetTotalSoldierInRallyDefenseQuantity(long value)
        {
            this._soldierQuantityText3.text = value.ToSeparateString();
        }

        void SetSoldierInNormalDefenseItemizationContentModel(IEnumerable<CitySummarySoldierItemizationContentModel> value)
        {
            // Same pattern as slot 0: the section is hidden when there are no entries and given an
            // empty array when the input is null.
            this._contents[6].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[6].ListView.DataContext = value.EmptyIfNull().ToArray();
        }

        void SetSoldierInRallyDefenseItemizationContentModel(IEnumerable<CitySummarySoldierItemizationContentModel> value)
        {
            this._contents[7].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[7].ListView.DataContext = value.EmptyIfNull().ToArray();
        }

        void SetAbilityContentModelsWithFreeAndPresent(AbilityContentModel[] value)
        {
            // Visibility follows the same null-or-empty rule, but the list view receives the array
            // exactly as given, including null. Slots 3 to 5 below behave the same way.
            this._contents[2].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[2].ListView.DataContext = value;
        }

        void SetAbilityContentModelsWithFreeAndAbsent(AbilityContentModel[] value)
        {
            this._contents[3].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[3].ListView.DataContext = value;
        }

        void SetAbilityContentModelsWithFreeAndAbsentAndRallyAttack(AbilityContentModel[] value)
        {
            this._contents[4].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[4].ListView.DataContext = value;
        }

        void SetAbilityContentModelsWithCaptureAndAbsent(AbilityContentModel[] value)
        {
            this._contents[5].Group.SetActive(value.EmptyIfNull().Any());
            this._contents[5].ListView.DataContext = value;
        }

        /// <summary>
        /// Labels the toggle for one type and subscribes its change handler; the type is captured
        /// by the lambda, so each toggle always reports its own type.
        /// </summary>
        void InitializeTab(SoldierType type)
        {
            var toggle = _tabToggles[type.ToIndex()];
            // Any shows the generic Troops term; every other type uses its own Format() text.
            toggle.Label = type == SoldierType.Any ? ScriptLocalization.TermDefinition.Troops : type.Format();
            // The subscription goes into Disposables, so it is released along with the view's
            // other subscriptions.
            this.Disposables.Add(toggle.IsOnChanged.Subscribe(isOn => this.ChangeTab(type, isOn)));
        }

        void ChangeTab(SoldierType type, bool isOn)
        {
            // Only a toggle turning on reacts; turning off is ignored, as is any change while no
            // view model is bound.
            if (isOn && ViewModel != null)
            {
                this.SetTextBySoldierType(type);
                // Scroll position is reset by passing null before new content arrives, so the new
                // tab's list is not shown at the old offset.
                this._scrollRectManager.SetVerticalNormalizedPosition(null);
                // Asks the view model to rebuild for the chosen type; any property changes it then
                // raises return through the switch in OnStart.
                this.ViewModel.Invalidate(type);
            }
        }

        /// <summary>
        /// Rewrites only the texts that vary with the selected type; SetInitialType and ChangeTab
        /// both call it before their other work.
        /// </summary>
        void SetTextBySoldierType(SoldierType type)
        {
            // Example: for Any the title is DetailFormat filled with the Troops term; for Cavalry
            // it is filled with Cavalry's Format() text.
            this._titleText.text = string.Format(ScriptLocalization.TermDefinition.DetailFormat, type == SoldierType.Any ? ScriptLocalization.TermDefinition.Troops : type.Format());
            // Any gets TroopsInformation; every other type gets InfomationFormat filled with the
            // DefenseSoldier term.
            _contents[0].Header.text = type == SoldierType.Any ? ScriptLocalization.TermDefinition.TroopsInformation : string.Format(ScriptLocalization.TermDefinition_Common.InfomationFormat, ScriptLocalization.TermDefinition_Common.DefenseSoldier);
            _contents[1].Header.text = type == SoldierType.Any ? ScriptLocalization.TermDefinition.Soldier : type.Format();
            // Only the Defense tab labels the total as a weapon count; all other tabs call it a
            // soldier count.
            _subLabelTexts[0].text = type == SoldierType.Defense ? ScriptLocalization.TermDefinition_Common.TotalWeaponCount : ScriptLocalization.TermDefinition_Common.TotalSoldierCount;
            // These two headers are the same for every type but are still rewritten on each call.
            _contents[6].Header.text = ScriptLocalization.TermDefinition_CitySummarySoldierView.SoldierCapacityInDefenseNormal;
            _contents[7].Header.text = ScriptLocalization.TermDefinition_CitySummarySoldierView.SoldierCapacityInDefenseRally;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned before the wait starts, so the click that ends the wait
            // uses it.
            _returnButton.Sound = SoundEffectNames.Cancel;
            // The task finishes on the first click of the back button. It is tied to ct, so
            // cancelling the token stops the wait.
            return _returnButton.Click.ToFirstTask(ct, false);
        }

        /// <summary>
        /// Serializable so that Unity's inspector can fill the three private fields for each slot
        /// in _contents.
        /// </summary>
        [Serializable]
        private struct ContentProperty
        {
            [SerializeField]
            GameObject _group;

            [SerializeField]
            Text _header;

            [SerializeField]
            ListView _listView;

            /// <summary>
            /// _contents is a List of this struct, so its indexer returns a copy. Assigning Group,
            /// Header or ListView through _contents[i] does not compile, but changing members of
            /// the returned Text or GameObject still affects the shared scene objects.
            /// </summary>
            public GameObject Group
            {
                get
                {
                    return _group;
                }
                set
                {
                    _group = value;
                }
            }

            public Text Header
            {
                get
                {
                    return _header;
                }
                set
                {
                    _header = value;
                }
            }

            public ListView ListView
            {
                get
                {
                    return _listView;
                }
                set
                {
                    _listView = value;
                }
            }
        }
    }
}
