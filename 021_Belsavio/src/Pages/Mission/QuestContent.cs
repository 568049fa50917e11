/*
 * Builds one quest row with its name, type icon and text, used both for regular quests and for the
 * recommended quest. A regular quest shows its outline and a complete button that is visible only
 * when the quest is completed. A recommended quest shows its description and a labelled detail
 * button instead. Either kind opens the quest's detail dialog from the detail button. A complete
 * click stores the quest as Result and pushes this view onto the click stream, which list owners
 * read through SubscribeResult.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using I2.Loc;

namespace Belsavio.Pages.Mission
{
    /// <summary>Questアイテム</summary>
    [DataContextType(typeof(QuestContentModel))]
    public partial class QuestContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IViewResult<Quest>
    {
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Image _typeIconImage;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private CommonButton _detailButton;
        [SerializeField]
        private CommonButton _completeButton;

        Type IDataContextType.DataContextType { get { return typeof(QuestContentModel); } }

        public QuestContentModel ViewModel
        {
            get
            {
                return (QuestContentModel)DataContext;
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
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? null : ViewModel.Name);
            })
            ;
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? null : ViewModel.Name);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(QuestContentModel value)
        {
            // Chooses between the regular and recommended layouts. In the recommended branch, the
            // complete button's visibility, label and click are left as they are.
            if (!value.IsRecommended)
            {
                _completeButton.Sound = SoundEffectNames.GetQuestReward;
                _completeButton.gameObject.SetActive(value.IsCompleted);
                _completeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_QuestContent.CompleteExclamation;
                _descriptionText.text = value.Outline;
                // The complete click is subscribed only for regular quests, and it ends with this
                // data context.
                DataContextDisposables.Add(_completeButton.Click
                    .Subscribe(_ => SetResult(value))
                );
            }
            else
            {
                _detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;
                _descriptionText.text = value.Description;
            }

            // The detail click is bound in both branches. The dialog task is not awaited.
            DataContextDisposables.Add(_detailButton.Click
                .Subscribe(_ =>
                    ShowDetailDialog(value).FireAndForget()
                )
            );
            
        }

        private void SetQuestType(QuestType value)
        {
            // The icon is loaded through the asset manager using the enum's integer value, and the
            // load is not awaited.
            _typeIconImage.SetQuestIconAsync(this.GetAssetManager(), (int)value).FireAndForget();
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }

        /// <summary>
        /// Only SetResult writes this. It stays null until the first complete click.
        /// </summary>
        public Quest Result { get; private set; }

        private void SetResult(QuestContentModel data)
        {
            // A click reports only a quest whose id differs from the last one reported. For
            // example, two clicks on quest 12 fire once, and binding quest 15 and clicking fires
            // again.
            if (Result == null || Result.Id != data.Quest.Id)
            {
                Result = data.Quest;
                _Click.OnNext(this);
            }
        }

        /// <summary>
        /// The quest's detail dialog, as its content model makes it.
        /// </summary>
        private System.Threading.Tasks.Task ShowDetailDialog(QuestContentModel value)
        {
            return this.GetDialogGroup().ShowDialogAsync(value.CreateQuestDetailDialogModel());
        }
    }
}
