/*
 * Shows the quest list page: a title, an optional recommended quest above a scrollable grid of
 * quests, and a return button. Setting a QuestViewModel binds the recommended entry and the list,
 * and routes the quests each one reports to CollectQuestReward. Later change notifications for
 * either property rebind just that property. When a recommendation is shown, the scroll area's top
 * edge moves down by the recommendation's height.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using I2.Loc;

namespace Belsavio.Pages.Quests
{
    [DataContextType(typeof(QuestViewModel))]
    public partial class QuestView : CommonView, IDataContextType
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private RectTransform _contentScrollRect;
        [SerializeField] private QuestContent _recomendationContent;
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;
        [SerializeField] private CommonButton _returnButton;

        /// <summary>
        /// Captured at start as the top offset with no recommendation; UpdateLayout always measures
        /// from it, so repeated calls do not add up.
        /// </summary>
        private Vector2 _defaultScrollOffset;

        Type IDataContextType.DataContextType { get { return typeof(QuestViewModel); } }

        protected override void StartInternal()
        {
            _titleText.text = ScriptLocalization.TermDefinition_Common.Quest;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            _defaultScrollOffset = _contentScrollRect.offsetMax;
        }
        private void OnDataInitialized(QuestViewModel data)
        {
            // Quests reported by the grid and by the recommended entry both go to
            // CollectQuestReward, and both subscriptions belong to the current data context.
            Extensions仮.Add(DataContextDisposables, new IDisposable[]
            {
                _contentListView.SubscribeResult<Quest>(quest1 => data.CollectQuestReward(quest1)),
                _recomendationContent.SubscribeResult<Quest>(quest => data.CollectQuestReward(quest))
            });
        }

        /// <summary>
        /// Subtracted from the scroll area's top offset while a recommendation is visible.
        /// </summary>
        const Single RecomendationHeight = 288;

        [BindingProperty("RecommendationQuest")]
        public QuestContentModel RecommendationQuest
        {
            set
            {
                // A null value hides the entry and restores the offset but leaves the old model on
                // the hidden content.
                UpdateLayout(value != null);
                if (value != null) _recomendationContent.DataContext = value;
            }
        }

        [BindingProperty("Quests")]
        public IEnumerable<QuestContentModel> Quests
        {
            set { _contentListView.DataContext = value; }
        }

        private void UpdateLayout(Boolean isRecomendation)
        {
            _recomendationContent.gameObject.SetActive(isRecomendation);
            var max = _contentScrollRect.offsetMax;
            // With a default y of -20 this gives -308 when a recommendation is shown and -20 when
            // not, however often it toggles.
            max.y = isRecomendation ? _defaultScrollOffset.y - RecomendationHeight : _defaultScrollOffset.y;
            _contentScrollRect.offsetMax = max;
        }

        internal Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // The returned task follows the first press of the return button.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public QuestViewModel ViewModel
        {
            get { return (QuestViewModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // The this == null test relies on Unity's overloaded equality, which reports destroyed
            // objects as null.
            if (source == null || this == null)
            {
                return;
            }
            var data = source as QuestViewModel;
            if (data == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Quests.QuestViewModel");
            }
            base.SetData(source);
            
            // Calls the private overload, which binds both properties and adds a fresh pair of
            // result subscriptions on every call.
            SetData(data);
        }

        private void SetData(QuestViewModel data)
        {
            this.RecommendationQuest = data.RecommendationQuest;
            this.Quests = data.Quests;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dc = DataContext as QuestViewModel;
            if (dc == null)
            {
                return;
            }
        }

       
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var dc = DataContext as QuestViewModel;
            if (dc == null)
            {
                return;
            }
            // Only these two property names are handled; other notifications are ignored here.
            if (e.PropertyName == "RecommendationQuest")
            {
                this.RecommendationQuest = dc.RecommendationQuest;
            }
            if (e.PropertyName == "Quests")
            {
                this.Quests = dc.Quests;
            }
        }
    }
}
