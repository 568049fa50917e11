/*
 * Renders a scout report's detail view from its model, one section per scouted category.
 * StartInternal first runs OnStart, which subscribes to data context changes and also applies any
 * model already present, then writes the fixed header labels and the "none" placeholder strings.
 * The list sections share one rule through ScoutProperty: a null array hides the group, an empty
 * array shows the group with only the placeholder, and a non-empty array feeds the list view. The
 * header at index 3 and the soldier count depend on the model, so they are rewritten on every
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Views.Hero;
using UnityEngine;
using UnityEngine.UI;
using TermDefinition_Common = I2.Loc.ScriptLocalization.TermDefinition_Common;
using TermDefinition_ReportDetailScoutContent = I2.Loc.ScriptLocalization.TermDefinition_ReportDetailScoutContent;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailScoutContentModel))]
    public partial class ReportDetailScoutContent : CommonView, IDataContextType
    {
        /// <summary>
        /// Header labels are addressed by position: StartInternal writes indices 0–2 and 4–8, and
        /// SetBindingThis writes index 3. The Inspector list therefore needs at least nine entries
        /// in that order, or the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField]
        private List<Text> _headerTexts;
        [SerializeField]
        private Text _bodyText;
        [SerializeField]
        private ScoutProperty _resourceProperty;
        [SerializeField]
        private ScoutProperty _heroProperty;
        /// <summary>
        /// The soldier count is a single number rather than a list, so it has its own group and
        /// text instead of a ScoutProperty, and SetSoldierQuantity toggles that group.
        /// </summary>
        [SerializeField]
        private GameObject _soldierQuantityGroup;
        [SerializeField]
        private Text _soldierQuantityText;
        [SerializeField]
        private ScoutProperty _soldierProperty;
        [SerializeField]
        private ScoutProperty _boostProperty;
        [SerializeField]
        private ScoutProperty _reinforcementSoldierProperty;
        [SerializeField]
        private ScoutProperty _reinforcementUserProperty;
        [SerializeField]
        private ScoutProperty _buildingProperty;
        [SerializeField]
        private ScoutProperty _abilityProperty;

        Type IDataContextType.DataContextType { get { return typeof(ReportDetailScoutContentModel); } }
        public ReportDetailScoutContentModel ViewModel
        {
            // Direct cast: a data context of any other non-null type throws InvalidCastException.
            // A null context yields null, which both refresh paths check before use.
            get { return (ReportDetailScoutContentModel)DataContext; }
        }
        private void OnStart()
        {
            // Refreshes every section whenever the data context changes. A change to null returns
            // early, so the view keeps showing the previous report rather than clearing.
            DataContextChanged.Subscribe(dc => {
                if(ViewModel == null) { return; }
                // Each call writes its own UI objects, so the order of these calls does not change
                // the result.
                SetBindingThis(ViewModel);
                SetBody(ViewModel == null ? null : ViewModel.Body);
                SetResourceContents(ViewModel == null ? null : ViewModel.ResourceContents);
                SetHeroContents(ViewModel == null ? null : ViewModel.HeroContents);
                SetSoldierQuantity(ViewModel == null ? null : ViewModel.SoldierQuantity);
                SetSoldierContents(ViewModel == null ? null : ViewModel.SoldierContents);
                SetBoostContents(ViewModel == null ? null : ViewModel.BoostContents);
                SetReinforcementSoldierContents(ViewModel == null ? null : ViewModel.ReinforcementSoldierContents);
                SetReinforceUserContents(ViewModel == null ? null : ViewModel.ReinforceUserContents);
                SetBuildingContents(ViewModel == null ? null : ViewModel.BuildingContents);
                SetAbilityContents(ViewModel == null ? null : ViewModel.AbilityContents);
            });
            // Applies a model that is already set when OnStart runs, so the view does not depend
            // on a change event to show it.
            if(ViewModel != null) {
                SetBindingThis(ViewModel);
                SetBody(ViewModel == null ? null : ViewModel.Body);
                SetResourceContents(ViewModel == null ? null : ViewModel.ResourceContents);
                SetHeroContents(ViewModel == null ? null : ViewModel.HeroContents);
                SetSoldierQuantity(ViewModel == null ? null : ViewModel.SoldierQuantity);
                SetSoldierContents(ViewModel == null ? null : ViewModel.SoldierContents);
                SetBoostContents(ViewModel == null ? null : ViewModel.BoostContents);
                SetReinforcementSoldierContents(ViewModel == null ? null : ViewModel.ReinforcementSoldierContents);
                SetReinforceUserContents(ViewModel == null ? null : ViewModel.ReinforceUserContents);
                SetBuildingContents(ViewModel == null ? null : ViewModel.BuildingContents);
                SetAbilityContents(ViewModel == null ? null : ViewModel.AbilityContents);
            }
        }

        protected override void StartInternal()
        {
            // OnStart only toggles placeholder visibility and writes header 3, so writing the
            // label strings afterwards overwrites nothing it set.
            OnStart();
            _headerTexts[0].text = TermDefinition_Common.Resource;
            _headerTexts[1].text = TermDefinition_Common.Hero;
            _headerTexts[2].text = TermDefinition_Common.SquadCount;
            // Index 3 is skipped here because its text depends on whether the model has an
            // opponent, and SetBindingThis writes it.
            _headerTexts[4].text = TermDefinition_Common.Boost;
            _headerTexts[5].text = TermDefinition_ReportDetailScoutContent.Reinforcement;
            _headerTexts[6].text = TermDefinition_ReportDetailScoutContent.ReinforcementPlayer;
            _headerTexts[7].text = TermDefinition_ReportDetailScoutContent.Institution;
            _headerTexts[8].text = TermDefinition_Common.Ability;
            // Placeholder strings are set once here. The Set methods only show or hide these texts
            // and never change their content.
            _resourceProperty.Text.text = TermDefinition_Common.None;
            _heroProperty.Text.text = TermDefinition_Common.None;
            _soldierProperty.Text.text = TermDefinition_Common.None;
            _boostProperty.Text.text = TermDefinition_Common.None;
            _reinforcementSoldierProperty.Text.text = TermDefinition_Common.None;
            _reinforcementUserProperty.Text.text = TermDefinition_Common.None;
            _abilityProperty.Text.text = TermDefinition_Common.None;
        }

        private void SetBindingThis(ReportDetailScoutContentModel value)
        {
            // With an Opponent the header uses the squad detail term, otherwise the guard soldier
            // term. For example, an NPC report with a null OpponentNpc gets the guard soldier
            // header.
            _headerTexts[3].text = value.Opponent != null? TermDefinition_Common.SquadDetail : TermDefinition_Common.GuardSoldier;
        }
        private void SetHeroContents(ReportDetailScoutValiantContentModel[] value)
        {
            // Example: null hides the whole group; an empty array shows the group with the
            // placeholder; two heroes show the group, hide the placeholder and list both. The ||
            // short-circuits, so Any() is never called on null.
            var showItems = value != null;
            _heroProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _heroProperty.Text.gameObject.SetActive(isEmpty);
            _heroProperty.ListView.DataContext = value;
        }
        private void SetBody(string value)
        {
            _bodyText.text = value;
        }
        private void SetResourceContents(ParameterContentModel[] value)
        {
            // Same null/empty/filled rule as SetHeroContents. The list view is given null when the
            // section was not scouted, and in that case its group is hidden anyway.
            var showItems = value != null;
            _resourceProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _resourceProperty.Text.gameObject.SetActive(isEmpty);
            _resourceProperty.ListView.DataContext = value;
        }
        private void SetSoldierQuantity(long? value)
        {
            // A null count hides the group and leaves the old text in place. A value, including 0
            // when the report listed no soldiers, is shown formatted by ToSeparateString.
            _soldierQuantityGroup.SetActive(value.HasValue);
            if(value.HasValue) { _soldierQuantityText.text = value.Value.ToSeparateString(); }
        }
        private void SetSoldierContents(ReportDetailSoldierContentModel[] value)
        {
            var showItems = value != null;
            _soldierProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _soldierProperty.Text.gameObject.SetActive(isEmpty);
            _soldierProperty.ListView.DataContext = value;
        }
        private void SetBoostContents(AbilityContentModel[] value) {
            // Player reports fill BoostContents. NPC reports leave it null, so for them this group
            // is hidden and the ability section is shown instead.
            var showItems = value != null;
            _boostProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _boostProperty.Text.gameObject.SetActive(isEmpty);
            _boostProperty.ListView.DataContext = value;
        }
        private void SetReinforcementSoldierContents(ReportDetailSoldierContentModel[] value)
        {
            var showItems = value != null;
            _reinforcementSoldierProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _reinforcementSoldierProperty.Text.gameObject.SetActive(isEmpty);
            _reinforcementSoldierProperty.ListView.DataContext = value;
        }
        private void SetReinforceUserContents(ReportDetailUserContentModel[] value)
        {
            var showItems = value != null;
            _reinforcementUserProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _reinforcementUserProperty.Text.gameObject.SetActive(isEmpty);
            _reinforcementUserProperty.ListView.DataContext = value;
        }
        private void SetBuildingContents(ReportDetailBuildingContentModel[] value)
        {
            var showItems = value != null;
            _buildingProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _buildingProperty.Text.gameObject.SetActive(isEmpty);
            _buildingProperty.ListView.DataContext = value;
        }
        private void SetAbilityContents(AbilityContentModel[] value)
        {
            // Only the NPC constructor sets AbilityContents, so for player reports this group is
            // always hidden.
            var showItems = value != null;
            _abilityProperty.Group.SetActive(showItems);
            var isEmpty = showItems == false || value.Any() == false;
            _abilityProperty.Text.gameObject.SetActive(isEmpty);
            _abilityProperty.ListView.DataContext = value;
        }

        /// <summary>
        /// Bundles one section's container object, its list view, and the placeholder text that is
        /// visible when the section has no entries.
        /// </summary>
        [System.Serializable]
        private struct ScoutProperty
        {
            [SerializeField]
            private GameObject _group;
            [SerializeField]
            private ListView _listView;
            [SerializeField]
            private Text _text;

            public GameObject Group { get { return _group; } set { _group = value; } }
            public ListView ListView { get { return _listView; } set { _listView = value; } }
            public Text Text { get { return _text; } set { _text = value; } }
        }
    }
}
