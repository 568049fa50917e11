/*
 * Shows one point reward tier: a header whose wording depends on the record type, and a list of
 * its rewards. Binding happens at start for an existing context and again on each change to a
 * non-null context.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Event
{
    using static RankingEventRankRecordType;

    [DataContextType(typeof(EventDetailPointRewardChildContentModel))]
    public class EventDetailPointRewardChildContent : CommonView, IDataContextType
    {
        #region inspector
        [SerializeField]
        private Text _headerText = default(Text);

        [SerializeField]
        private Belsavio.ListView _contentListView = default(Belsavio.ListView);
        #endregion

        Type IDataContextType.DataContextType
        {
            get { return typeof(EventDetailPointRewardChildContentModel); }
        }

        public EventDetailPointRewardChildContentModel ViewModel
        {
            get
            {
                return (EventDetailPointRewardChildContentModel)DataContext;
            }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });

            if (ViewModel != null)
                SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(EventDetailPointRewardChildContentModel value)
        {
            // The header and the list are filled from the same model in one pass.
            SetRequiredPoint(value, value.RequiredPoint);
            SetRewards(value.Rewards);
        }

        private void SetRequiredPoint(EventDetailPointRewardChildContentModel vm, long value)
        {
            // Point and TimeAttack refer to RankingEventRankRecordType members through the using
            // static directive. Point uses the point-achievement format and TimeAttack the
            // victory-count format. Both insert the same number via ToSeparateString. Any other
            // record type leaves the header text unchanged.
            switch (vm.RecordType)
            {
                case Point:
                    _headerText.text = string.Format(ScriptLocalization.TermDefinition_EventDetailPointRewardChildContent.PointAchievementRewardFormat, value.ToSeparateString());
                    return;

                case TimeAttack:
                    _headerText.text = string.Format(ScriptLocalization.TermDefinition_EventDetailPointRewardChildContent.TimeAttackVictoryCountFormat, value.ToSeparateString());
                    return;
            }
        }

        private void SetRewards(RewardPlan[] value)
        {
            // The list view receives the rewards array as its data context. The assignment passes
            // the reference, so the array is not copied.
            _contentListView.DataContext = value;
        }
    }
}
