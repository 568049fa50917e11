/*
 * Builds the quest list section: an optional recommended quest above a virtualizing grid of
 * quests, a notice text when the grid is empty, and a scroll position kept in the
 * QuestSelectionContentModel. OnStart binds the current model and binds again on each data context
 * change. It reacts to RecommendationQuest, ContentModels and ViewPosition notifications and
 * ignores FilterType. Results from both the grid and the recommended row go to the model's
 * CollectQuestReward. Showing the recommended row moves the scroll area's top edge down by 288
 * units from the offset captured at start, and hiding it restores that offset.
 */
using System;
using System.Linq;
using System.Collections;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.Dialog;
using Belsavio.Common;
using Belsavio.Pages.Gallery;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Mission
{
    /// <summary>クエストリストコントローラ</summary>
    [DataContextType(typeof(QuestSelectionContentModel))]
    public class QuestSelectionContent : CommonView, IDisposable, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        private RectTransform _contentScrollRect;
        [SerializeField]
        private QuestContent _recomendationContent;
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        private VirtualizingGridListView _contentListView;
        [SerializeField]
        private ScrollRectManager _scrollManager;

        /// <summary>
        /// This holds the scroll area's offsetMax as captured in StartInternal. UpdateLayout always
        /// computes from this value, so repeated calls never stack their shifts.
        /// </summary>
        private Vector2 _defaultScrollOffset;

        Type IDataContextType.DataContextType { get { return typeof(QuestSelectionContentModel); } }

        public QuestSelectionContentModel ViewModel
        {
            get
            {
                return (QuestSelectionContentModel)DataContext;
            }
        }

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetRecommendationQuest(ViewModel == null ? null : ViewModel.RecommendationQuest);
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
            })
            ;
            SourcePropertyChangedEvent
                .Subscribe(value =>
            {
                // FilterType is listed but changes nothing here. Other names are ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case "RecommendationQuest":
                        SetRecommendationQuest(ViewModel == null ? null : ViewModel.RecommendationQuest);
                        break;
                    case "ContentModels":
                        SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                        break;
                    case "FilterType":
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
                        break;
                    default:
                        break;
                }
            })
            ;
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetRecommendationQuest(ViewModel == null ? null : ViewModel.RecommendationQuest);
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // Taken before OnStart, so a layout update during that first bind moves from this value.
            _defaultScrollOffset = _contentScrollRect.offsetMax;
            OnStart();
        }

        private void SetBindingThis(QuestSelectionContentModel value)
        {
            // Both subscriptions are added together and end with this data context. A quest
            // completed in the grid and one completed in the recommended row go to the same model
            // call.
            DataContextDisposables.Add(new IDisposable[]
                {
                    _contentListView.SubscribeResult<Quest>(quest =>
                        value.CollectQuestReward(quest)),
                    _recomendationContent.SubscribeResult<Quest>(quest =>
                        value.CollectQuestReward(quest)),
                }
            );
        }

        /// <summary>
        /// Builds the gallery summary model from the data bag's DialogModelFactory and waits for
        /// its load before showing it as a dialog.
        /// </summary>
        private IEnumerator ShoweGalleryRegistrationCountDialog()
        {
            var data = this.GetDataBagValue<DialogModelFactory>().CreateGallerySummary();
            yield return data.LoadAsync();
            yield return this.GetDialogGroup().ShowDialogAsync(data);
        }

        private void SetRecommendationQuest(QuestContentModel value)
        {
            // The layout is updated for null too, which hides the row. The row's data context is
            // replaced only when a quest exists, so it keeps the previous model otherwise.
            UpdateLayout(value != null);
            if (value != null)
            {
                _recomendationContent.DataContext = value;
            }
        }

        private void SetContentModels(QuestContentModel[] value)
        {
            // An empty array shows the no-quest term and its text object. A non-empty array clears
            // and hides that text. The grid receives the array in both cases.
            _contentListText.text = value.Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_QuestView.NoQuestFound;
            _contentListText.gameObject.SetActive(!value.Any());
            _contentListView.DataContext = value;
        }

        private void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        private void UpdateLayout(bool isRecomendation)
        {
            _recomendationContent.gameObject.SetActive(isRecomendation);
            var offset = _contentScrollRect.offsetMax;
            // Worked example: with a default offset y of -100, a shown recommendation sets y to
            // -388, and a hidden one sets it back to -100.
            offset.y = isRecomendation ? _defaultScrollOffset.y - 288 : _defaultScrollOffset.y;
            _contentScrollRect.offsetMax = offset;
        }

        public void Dispose()
        {
            // The scroll position is saved only while a model is bound, so the next bind can
            // restore it.
            if (ViewModel != null)
            {
                ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
            }
        }
    }
}
