/*
 * Shows the ranking-reward section of an event's detail page: a localized header and description,
 * plus a list of reward entries. At start the view sets both texts, then takes the list contents
 * and the description's visibility from its model. It applies them when the data context changes,
 * when the model reports a change to "Contents" or "IsDescriptionEnabled", and once at start if a
 * model is already set. The model builds its child array once in the constructor by wrapping each
 * ranking reward, and both properties have private setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using UniRx;
using I2.Loc;

namespace Belsavio.Pages.Event
{
    [DataContextType(typeof(EventDetailRankingRewardContentModel))]
    public class EventDetailRankingRewardContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _headerText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private ListView _contentListView;

        public EventDetailRankingRewardContent()
        {}

        #region DataContextType

        Type IDataContextType.DataContextType { get { return typeof(EventDetailRankingRewardContentModel); } }

        public EventDetailRankingRewardContentModel ViewModel
        {
            get { return (EventDetailRankingRewardContentModel)DataContext; }
        }

        private void OnStart()
        {
            // A context that is not this model returns early, so a null context leaves the list
            // and description as they were; past that check the null ternaries always take the
            // model branch.
            DataContextChanged
                .Subscribe(dc => {
                    if (ViewModel == null) return;

                    SetContents(ViewModel == null ? default(EventDetailRankingRewardChildContentModel[]) : ViewModel.Contents);
                    SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);
                });

            SourcePropertyChangedEvent
                .Subscribe(value => {
                    // Property names are matched as exact strings, and any other name is ignored.
                    switch (value.EventArgs.PropertyName) {
                        case "Contents":
                            SetContents(ViewModel == null ? default(EventDetailRankingRewardChildContentModel[]) : ViewModel.Contents);
                            break;
                        case "IsDescriptionEnabled":
                            SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);
                            break;
                    }
                });

            // Applies the model present at start, so the view reflects it without waiting for a
            // change notification.
            if (ViewModel != null)
            {
                SetContents(ViewModel == null ? default(EventDetailRankingRewardChildContentModel[]) : ViewModel.Contents);
                SetIsDescriptionEnabled(ViewModel == null ? default(bool) : ViewModel.IsDescriptionEnabled);
            }
        }

        #endregion

        protected override void StartInternal()
        {
            base.StartInternal();

            // The description text is fixed here; only its visibility is bound to the model.
            _headerText.text = ScriptLocalization.TermDefinition_EventDetailRankingRewardContent.RankingReward;
            _descriptionText.text = ScriptLocalization.TermDefinition_EventDetailRankingRewardContent.YouMayChallengeRankingOnceYouReceiveEveryPointReward;

            OnStart();
        }
        
        private void SetContents(EventDetailRankingRewardChildContentModel[] value)
        {
            // The whole array becomes the list view's data context, which leaves rendering each
            // child model to the list view.
            _contentListView.DataContext = value;
        }

        private void SetIsDescriptionEnabled(bool value)
        {
            _descriptionText.gameObject.SetActive(value);
        }
    }

    public class EventDetailRankingRewardContentModel : EventDetailContentModelBase
    {
        /// <summary>
        /// Contents keeps the input order, so three rewards give a three-element array. A null
        /// rankingRewards throws when ToArray enumerates the iterator, inside this constructor.
        /// </summary>
        public EventDetailRankingRewardContentModel(RankingEventRankingReward[] rankingRewards, bool isDescriptionEnabled = true)
        {
            Contents = ToContentModels(rankingRewards).ToArray();
            IsDescriptionEnabled = isDescriptionEnabled;
        }

        public EventDetailRankingRewardChildContentModel[] Contents { get; private set; }

        public bool IsDescriptionEnabled { get; private set; }

        /// <summary>
        /// This is a lazy iterator, so nothing is wrapped until the caller enumerates it.
        /// </summary>
        public IEnumerable<EventDetailRankingRewardChildContentModel> ToContentModels(IEnumerable<RankingEventRankingReward> rankingRewards)
        {
            foreach (var ranking in rankingRewards)
            {
                yield return new EventDetailRankingRewardChildContentModel(ranking);
            }
        }
    }
}
