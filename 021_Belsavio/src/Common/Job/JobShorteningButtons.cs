/*
 * Shows up to three job-shortening buttons (complete instantly, request alliance help, use a
 * consumable) for a JobContentModel and forwards their clicks to it. SetData drops null data or a
 * destroyed view and checks the data type. It then applies the model's ShorteningAbility and wires
 * each button's click to the model or to the consumable dialog. Later "ShorteningAbility"
 * notifications from the source re-run the same setter, so after binding only visibility and
 * interactability change. The serialized list is read by position, so its order decides what each
 * button does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Belsavio.Controls;
using Belsavio.Models;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Belsavio.Common.Job
{
    [DataContextType(typeof (JobContentModel))]
    public class JobShorteningButtons : CommonView, IDataContextType, IConsumableDialogUser
    {
        /// <summary>
        /// Must hold at least three buttons, in the order complete instantly, alliance help, use
        /// consumable. The properties below index it directly and throw ArgumentOutOfRangeException
        /// if it is shorter.
        /// </summary>
        [SerializeField] private List<CommonButton> _shorteningButtons;

        Type IDataContextType.DataContextType
        {
            get { return typeof(JobContentModel); }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            CompleteInstantlyButton.Label = I2.Loc.ScriptLocalization.TermDefinition_JobShorteningButtons.Free;
            RequestAllianceHelpButton.Label = I2.Loc.ScriptLocalization.TermDefinition_TermExtensions.JobShorteningAbilityRequestAllianceHelp;
            CompleteInstantlyButton.Name = "JobCompleteInstantlyButton";
            RequestAllianceHelpButton.Name = "JobShorteningRequestAllianceHelpButton";
            UseConsumableButton.Name = "JobShorteningUseConsumableButton";
        }

        /// <summary>
        /// Each call adds three new click subscriptions that capture this data. The tasks they
        /// start are not awaited here.
        /// </summary>
        private void OnDataInitialized(JobContentModel data)
        {
            CompleteInstantlyButton.Sound = SoundEffectNames.CompleteJobInstantly;
            DataContextDisposables.Add(CompleteInstantlyButton.Click.Subscribe(_ =>
            {
                data.FreeShorteningAsync().FireAndForget();
            }));

            RequestAllianceHelpButton.Sound = SoundEffectNames.RequestAllianceHelp;
            DataContextDisposables.Add(RequestAllianceHelpButton.Click.Subscribe(_ =>
            {
                data.RequestAllianceHelpAsync().FireAndForget();
            }));

            DataContextDisposables.Add(UseConsumableButton.Click.Subscribe(_ =>
            {
                ShowUseShorteningDialog(data);
            }));
        }

        private CommonButton CompleteInstantlyButton { get { return _shorteningButtons[0]; } }
        private CommonButton RequestAllianceHelpButton { get { return _shorteningButtons[1]; } }
        private CommonButton UseConsumableButton { get { return _shorteningButtons[2]; } }

        [BindingProperty("ShorteningAbility")]
        public JobShorteningAbility ShorteningAbility
        {
            // With None, every button becomes non-interactable but keeps its current active state.
            // Any other value enables all three and shows only the matching one; for example,
            // RequestAllianceHelp hides buttons 0 and 2 and shows button 1.
            set
            {
                if (value == JobShorteningAbility.None)
                {
                    _shorteningButtons.ForEach(x => x.Interactable = false);
                }
                else
                {
                    _shorteningButtons.ForEach(x => x.Interactable = true);
                    CompleteInstantlyButton.gameObject.SetActive(value == JobShorteningAbility.CompleteInstantly);
                    RequestAllianceHelpButton.gameObject.SetActive(value == JobShorteningAbility.RequestAllianceHelp);
                    UseConsumableButton.gameObject.SetActive(value == JobShorteningAbility.UseConsumable);
                }
            }
        }

        private void ShowUseShorteningDialog(JobContentModel data)
        {
            // Hands the job to the consumable dialog manager; the dialog's task is started and not
            // awaited.
            this.GetConsumableDialogManager().ShowShorteningAsync(data.Job).FireAndForget();
            return;
        }

        public JobContentModel ViewModel
        {
            get
            {
                return (JobContentModel)DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // this == null uses Unity's overloaded equality, which is true once the component is
            // destroyed, so a destroyed view ignores new data.
            if (source == null || this == null)
            {
                return;
            }
            var data = source as JobContentModel;
            if (data == null)
            {
                // A non-null source of another type raises an error rather than being skipped.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Models.JobContentModel");
            }
            base.SetData(source);
            // Dispatches to the typed overload below once the base call has run.
            SetData(data);
        }

        private void SetData(JobContentModel data)
        {
            ShorteningAbility = data.ShorteningAbility;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            // Notifications that arrive with no JobContentModel context are ignored. Only
            // "ShorteningAbility" is acted on, by reapplying the setter with the current value.
            var data = DataContext as JobContentModel;
            if (data == null)
            {
                return;
            }
            if (e.PropertyName == "ShorteningAbility")
            {
                ShorteningAbility = data.ShorteningAbility;
            }
        }
    }
}
