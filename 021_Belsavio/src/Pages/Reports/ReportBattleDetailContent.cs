/*
 * Binds a battle-detail model to a header label and a user list: SetData checks the source type,
 * hands it to the base view, then pushes HeaderText and Users into the UI. SourcePropertyChanged
 * later re-pushes whichever of the two the model names in its change event. The setters are
 * write-only and write straight into the Unity components, so the serialized fields must be
 * assigned before any data arrives.
 */
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportBattleDetailContentModel))]
    public class ReportBattleDetailContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _headerText;
        [SerializeField]
        private ListView _userListView;

        Type IDataContextType.DataContextType { get { return typeof(ReportBattleDetailContentModel); } }

        [BindingProperty("HeaderText")]
        public string HeaderText
        {
            set
            {
                _headerText.text = value;
            }
        }

        [BindingProperty("Users")]
        public IEnumerable<ReportBattleDetailUserContentModel> Users
        {
            set
            {
                // The sequence is copied to an array, so the list view gets a fixed snapshot; with
                // the model's Users, this is also the point where the sort runs and the row models
                // are built.
                _userListView.DataContext = value.ToArray();
            }
        }

        public new ReportBattleDetailContentModel ViewModel { get { return (ReportBattleDetailContentModel)base.DataContext; } }

        protected override void SetData(object source)
        {
            // A null source is ignored. this == null is true for a destroyed Unity object because
            // UnityEngine.Object overloads equality, so no component is touched after destruction.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as ReportBattleDetailContentModel;
            // Any other type is rejected with an exception rather than being silently shown.
            if (data == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Reports.ReportBattleDetailContentModel");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(ReportBattleDetailContentModel data)
        {
            HeaderText = data.HeaderText;
            Users = data.Users;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as ReportBattleDetailContentModel;

            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as ReportBattleDetailContentModel;

            if (data == null)
            {
                return;
            }

            if (e.PropertyName == "HeaderText")
            {
                HeaderText = data.HeaderText;
            }

            if (e.PropertyName == "Users")
            {
                Users = data.Users;
            }
        }
    }
}
