/*
 * Shop item list screen, made up of a title, a loyalty point display, a grid of item rows and five
 * category tabs. The tabs and SelectedGroupType feed each other. Switching a tab on sets
 * SelectedGroupType, which raises a change notification, and setting SelectedGroupType from data
 * switches the matching tab on. The equality check in the setter and the IsOn checks stop this
 * from looping. Row models go to a virtualizing grid, and a message is shown when there are none.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Shop
{
    /// <summary>
    /// ショップ画面　アイテムリスト表示
    /// </summary>
    [DataContextType(typeof(ShopItemListViewModel))]
    public class ShopItemListView : CommonView, IDataContextType
    {
        #region Inspector

        [SerializeField] private Text _titleText;

        [SerializeField] private LoyaltyPointView _loyaltyPointView;

        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;

        [SerializeField] private System.Collections.Generic.List<CommonToggle> _tabToggles;

        [SerializeField] private CommonButton _returnButton;

        #endregion

        #region Inner Type

        /// <summary>
        /// Starts at the enum's default value. If the first bound value equals it, the setter
        /// returns early and no tab is switched on by it.
        /// </summary>
        private DataModels.ConsumableGroupType _selectedGroupType;

        #endregion

        #region Semantic Accessor

        /// <summary>
        /// _tabToggles must hold at least five toggles in this order: combat, resource, shortening,
        /// treasure, other.
        /// </summary>
        private CommonToggle CombatTab => _tabToggles[0];
        private CommonToggle ResourceTab => _tabToggles[1];
        private CommonToggle ShorteningTab => _tabToggles[2];
        private CommonToggle TreasureTab => _tabToggles[3];
        private CommonToggle OtherTab => _tabToggles[4];

        #endregion

        #region Accessor

        System.Type IDataContextType.DataContextType => typeof(ShopItemListViewModel);

        #endregion

        #region BindingProperties

        [BindingProperty("LoyaltyPoint")]
        public long LoyaltyPoint
        {
            // A new LoyaltyPointViewModel is created for every value set.
            set => _loyaltyPointView.DataContext = new LoyaltyPointViewModel(value);
        }

        [BindingProperty("ContentModels")]
        public ShopItemListContentModel[] ContentModels
        {
            set
            {
                // Null and empty arrays both show the no-items text; any other array clears the
                // text.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_ShopItemListView.NoItemFound;
                // The array is passed on as given, including null.
                _contentListView.DataContext = value;
            }
        }

        [BindingProperty("SelectedGroupType")]
        public DataModels.ConsumableGroupType SelectedGroupType
        {
            get => _selectedGroupType;
            set
            {
                // This guard ends the feedback loop. When a tab's IsOnChanged handler sets the
                // value already held, nothing is done and no notification is raised.
                if (_selectedGroupType == value)
                {
                    return;
                }

                _selectedGroupType = value;
                switch (value)
                {
                    case DataModels.ConsumableGroupType.Combat:
                        // IsOn is set only when the tab is off, so an already-on tab fires no
                        // extra change.
                        if (!CombatTab.IsOn)
                        {
                            CombatTab.IsOn = true;
                        }
                        break;
                    case DataModels.ConsumableGroupType.Other:
                        if (!OtherTab.IsOn)
                        {
                            OtherTab.IsOn = true;
                        }
                        break;
                    case DataModels.ConsumableGroupType.Resource:
                        if (!ResourceTab.IsOn)
                        {
                            ResourceTab.IsOn = true;
                        }
                        break;
                    case DataModels.ConsumableGroupType.Shortening:
                        if (!ShorteningTab.IsOn)
                        {
                            ShorteningTab.IsOn = true;
                        }
                        break;
                    case DataModels.ConsumableGroupType.Treasure:
                        if (!TreasureTab.IsOn)
                        {
                            TreasureTab.IsOn = true;
                        }
                        break;
                    default:
                        break;
                }

                // Raised only after a real change, and after the matching tab has been updated.
                OnPropertyChanged();
            }
        }

        #endregion

        #region CommonView Methods

        /// <inheritdoc />
        protected override void StartInternal()
        {
            // Title, tab and return labels are set once when the view starts.
            _titleText.text = ScriptLocalization.TermDefinition_Common.Shop;

            CombatTab.Label = ScriptLocalization.TermDefinition_Common.Combat;
            ResourceTab.Label = ScriptLocalization.TermDefinition_Common.Resource;
            ShorteningTab.Label = ScriptLocalization.TermDefinition_Common.Shortening;
            TreasureTab.Label = ScriptLocalization.TermDefinition_Common.TreasureChest;
            OtherTab.Label = ScriptLocalization.TermDefinition_Common.Miscellaneous;

            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // All five subscriptions go into Disposables. Only a tab turning on is handled, so the
            // old tab turning off during a switch changes nothing.
            Disposables.Add(
                CombatTab.IsOnChanged.Subscribe(isOn =>
                {
                    if (isOn)
                    {
                        SelectedGroupType = DataModels.ConsumableGroupType.Combat;
                    }
                }),
                ResourceTab.IsOnChanged.Subscribe(isOn=>
                {
                    if (isOn)
                    {
                        SelectedGroupType = DataModels.ConsumableGroupType.Resource;
                    }
                }),
                ShorteningTab.IsOnChanged.Subscribe(isOn=>
                {
                    if (isOn)
                    {
                        SelectedGroupType = DataModels.ConsumableGroupType.Shortening;
                    }
                }),
                TreasureTab.IsOnChanged.Subscribe(isOn=>
                {
                    if (isOn)
                    {
                        SelectedGroupType = DataModels.ConsumableGroupType.Treasure;
                    }
                }),
                OtherTab.IsOnChanged.Subscribe(isOn=>{
                    if (isOn)
                    {
                        SelectedGroupType = DataModels.ConsumableGroupType.Other;
                    }
                }));
        }

        #endregion

        #region Methods

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set each time a wait starts. The task completes on the first
            // click after the call, and ct is passed through to it.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        #endregion
    }
}
