/*
 * Shows one quest entry in a list: its name and type icon, plus either the full description with a
 * detail button (recommended entry) or the outline with a complete button. QuestContentModel
 * copies the quest's fields once, in its constructor, and QuestContent reads them when a data
 * context is first present and again on each data context change. Pressing complete reports the
 * quest as Result through the click stream, and the detail button opens a dialog built from the
 * same model.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;
using TaskStateMachine;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Quests
{
    [DataContextType(typeof(QuestContentModel))]
    public partial class QuestContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IViewResult<Quest>
    {
        #region ビュー定義

        [SerializeField] Text _nameText;
        [SerializeField] Image _typeIconImage;
        [SerializeField] Text _descriptionText;
        [SerializeField] CommonButton _detailButton;
        [SerializeField] CommonButton _completeButton;
 
        #endregion

        /// <summary>
        /// The last quest reported through the click stream; SetResult compares new quests against
        /// it by Id.
        /// </summary>
        public Quest Result { get; private set; }

        void SetResult(QuestContentModel data)
        {
            // A repeated press for the same quest emits nothing: pressing complete twice on the
            // quest with Id 7 emits once, while a quest with a different Id replaces Result and
            // emits again.
            if (Result == null || Result.Id != data.Quest.Id)
            {
                Result = data.Quest;
                _Click.OnNext(this);
            }
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(QuestContentModel); }
        }

        public QuestContentModel ViewModel
        {
            get { return (QuestContentModel)DataContext; }
        }

        /// <summary>
        /// Binds right away if a model is already set, and again after every data context change; a
        /// null model is skipped in the handler.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? default(String) : ViewModel.Name);
                return;
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? default(String) : ViewModel.Name);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            if (_completeButton != null)
            {
                _completeButton.Name = "CompleteButton";
            }
            OnStart();
        }

        /// <summary>
        /// The two branches differ: recommended entries show the full description and only relabel
        /// the detail button, while other entries show the outline and wire the complete button to
        /// SetResult. Both branches wire the detail button, and each subscription is added to
        /// DataContextDisposables, so it belongs to the current data context.
        /// </summary>
        private void SetBindingThis(QuestContentModel value)
        {
            if (value.IsRecommended)
            {
                _detailButton.Label = ScriptLocalization.TermDefinition_Common.Details;
                _descriptionText.text = value.Description;
            }
            else
            {
                _completeButton.Sound = SoundEffectNames.GetQuestReward;
                // The complete button is shown only for quests whose completion flag is true.
                _completeButton.gameObject.SetActive(value.IsCompleted);
                _completeButton.Label = ScriptLocalization.TermDefinition_QuestContent.CompleteExclamation;
                _descriptionText.text = value.Outline;
                DataContextDisposables.Add(_completeButton.Click.Subscribe(_ => SetResult(value)));
            }
            DataContextDisposables.Add(_detailButton.Click.Subscribe(_ => ShowDetailDialog(value).FireAndForget()));
        }

        void SetQuestType(QuestType value)
        {
            // The icon is chosen by the enum's integer value and loads without being awaited.
            ImageExtensions.SetQuestIconAsync(_typeIconImage, this.GetAssetManager(), (Int32) value).FireAndForget();
        }

        void SetName(String value)
        {
            _nameText.text = value;
        }

        /// <summary>
        /// The quest's detail dialog, as its content model makes it.
        /// </summary>
        private System.Threading.Tasks.Task ShowDetailDialog(QuestContentModel value)
        {
            // Each press builds a fresh dialog model from the stored quest.
            return this.GetDialogGroup().ShowDialogAsync(value.CreateQuestDetailDialogModel());
        }
    }
    public class QuestContentModel
    {
        public QuestContentModel(Quest quest, Boolean isRecommended)
        {
            Quest = quest;
            IsRecommended = isRecommended;
            QuestType = quest.QuestType;
            Name = quest.Name;
            Outline = quest.Outline;
            Description = quest.Description;
            // A null completion flag on the quest counts as not completed.
            IsCompleted = quest.IsCompleted ?? false;
        }

        public Quest Quest { get; private set; }

        public Boolean IsRecommended { get; private set; }

        public QuestType QuestType { get; private set; }

        public String Name { get; private set; }

        public String Outline { get; private set; }

        public String Description { get; private set; }

        public Boolean IsCompleted { get; private set; }


        public QuestDetailDialogModel CreateQuestDetailDialogModel()
        {
            return new QuestDetailDialogModel(Quest);
        }
    }
}
