/*
 * Shows a hero's march status: thumbnail, availability label, remaining job time and an energy
 * bar. HeroMarchInfoModel reads the hero from an inventory item and, once attached, recomputes its
 * properties whenever the item changes and once a second; each setter reports a change named after
 * the property. HeroMarchInfo pushes all values into its UI controls when the data context changes
 * or at start, then updates single controls as named changes arrive. Availability is derived from
 * the hero's current operational job, its hero status and an optional energy requirement.
 */
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Reactive;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;

namespace Belsavio.Views.Hero
{
    [DataContextType(typeof(HeroMarchInfoModel))]
    public class HeroMarchInfo : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _availabilityText;
        [SerializeField]
        private Text _reminderTimeText;
        [SerializeField]
        private Image _energyIconImage;
        [SerializeField]
        private Slider _energySlider;
        [SerializeField]
        private Text _energySliderText;

        /// <summary>
        /// Reports the model type for binding, matching the DataContextType attribute.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get { return typeof(HeroMarchInfoModel); }
        }
        
        public HeroMarchInfoModel ViewModel
        {
            get
            {
                // Casts without checking; a non-null data context of another type throws
                // InvalidCastException.
                return (HeroMarchInfoModel)DataContext;
            }
        }

        private void OnStart()
        {
            // Every value is pushed again when a new view model is set; a null context leaves the
            // controls showing their previous values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
                SetEnergyDegree(ViewModel == null ? 0 : ViewModel.EnergyDegree);
                SetEnergyDegreeText(ViewModel == null ? null : ViewModel.EnergyDegreeText);
                SetAvailability(ViewModel == null ? Pages.March.ValiantAvailability.Available : ViewModel.Availability);
                SetReminderTime(ViewModel == null ? null : ViewModel.ReminderTime);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // The strings must match the names in the model's PropertyChangedEventArgs.
                // EnergyTotalRecoveryTime, IsSelected and Valiant are accepted but change nothing
                // on screen, and any other name is ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case "HeroThumbnail":
                        SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
                        break;
                    case "EnergyTotalRecoveryTime":
                        break;
                    case "EnergyDegree":
                        SetEnergyDegree(ViewModel == null ? 0 : ViewModel.EnergyDegree);
                        break;
                    case "EnergyDegreeText":
                        SetEnergyDegreeText(ViewModel == null ? null : ViewModel.EnergyDegreeText);
                        break;
                    case "Availability":
                        SetAvailability(ViewModel == null ? Pages.March.ValiantAvailability.Available : ViewModel.Availability);
                        break;
                    case "ReminderTime":
                        SetReminderTime(ViewModel == null ? null : ViewModel.ReminderTime);
                        break;
                    case "IsSelected":
                        break;
                    case "Valiant":
                        break;
                }
            });

            // Fills the controls from a view model that is already set when Start runs.
            if (ViewModel != null)
            {
                SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
                SetEnergyDegree(ViewModel == null ? 0 : ViewModel.EnergyDegree);
                SetEnergyDegreeText(ViewModel == null ? null : ViewModel.EnergyDegreeText);
                SetAvailability(ViewModel == null ? Pages.March.ValiantAvailability.Available : ViewModel.Availability);
                SetReminderTime(ViewModel == null ? null : ViewModel.ReminderTime);
            }
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            // OnStart runs after the base start logic; the energy icon load is not awaited, so
            // StartInternal returns before the icon arrives.
            OnStart();

            _energyIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy).FireAndForget();
        }

        private void SetHeroThumbnail(HeroThumbnailContentModel value)
        {
            _thumbnailContent.DataContext = value;
        }

        private void SetEnergyDegree(float value)
        {
            // Receives Current divided by Capacity from the model; for example, 30 of 120 energy
            // gives 0.25.
            _energySlider.value = value;
        }

        private void SetEnergyDegreeText(string value)
        {
            _energySliderText.text = value;
        }

        private void SetAvailability(Pages.March.ValiantAvailability value)
        {
            _availabilityText.text = value.Format();
        }

        private void SetReminderTime(TimeSpan? value)
        {
            // A null time clears the label; otherwise the digital time is shown after a colon
            // prefix.
            var reminderTimeText = value.HasValue ? string.Format("：{0}", value.Value.FormatDigital()) : string.Empty;
            _reminderTimeText.text = reminderTimeText;            
        }
    }

    /// <summary>
    /// ヒーロー情報模型。
    /// </summary>
    public class HeroMarchInfoModel : WelneLio.ComponentModel.DisposeOnDetachingBindableBase, Belsavio.Pages.Consumable.IConsumableUseHeaderContentModel
    {
        /// <summary>
        /// Backing storage for every notifying property. _value must stay a field so SetProperty
        /// can take a ref to its members and write them in place.
        /// </summary>
        private struct NotifyRecord
        {
            public HeroThumbnailContentModel HeroThumbnail;
            public string EnergyTotalRecoveryTime;
            public float EnergyDegree;
            public string EnergyDegreeText;
            public Pages.March.ValiantAvailability Availability;
            public TimeSpan? ReminderTime;
        }

        public HeroThumbnailContentModel HeroThumbnail
        {
            get { return _value.HeroThumbnail; }
            set { SetProperty(ref _value.HeroThumbnail, value, HeroThumbnailProperty); }
        }
        /// <summary>
        /// Each change event argument is created once and reused for every notification of that
        /// property.
        /// </summary>
        private static readonly PropertyChangedEventArgs HeroThumbnailProperty = new PropertyChangedEventArgs("HeroThumbnail");

        public string EnergyTotalRecoveryTime
        {
            get { return _value.EnergyTotalRecoveryTime; }
            set { SetProperty(ref _value.EnergyTotalRecoveryTime, value, EnergyTotalRecoveryTimeProperty); }
        }
        private static readonly PropertyChangedEventArgs EnergyTotalRecoveryTimeProperty = new PropertyChangedEventArgs("EnergyTotalRecoveryTime");

        public float EnergyDegree
        {
            get { return _value.EnergyDegree; }
            set { SetProperty(ref _value.EnergyDegree, value, EnergyDegreeProperty); }
        }
        private static readonly PropertyChangedEventArgs EnergyDegreeProperty = new PropertyChangedEventArgs("EnergyDegree");

        public string EnergyDegreeText
        {
            get { return _value.EnergyDegreeText; }
            set { SetProperty(ref _value.EnergyDegreeText, value, EnergyDegreeTextProperty); }
        }
        private static readonly PropertyChangedEventArgs EnergyDegreeTextProperty = new PropertyChangedEventArgs("EnergyDegreeText");

        public Pages.March.ValiantAvailability Availability
        {
            get { return _value.Availability; }
            set { SetProperty(ref _value.Availability, value, AvailabilityProperty); }
        }
        private static readonly PropertyChangedEventArgs AvailabilityProperty = new PropertyChangedEventArgs("Availability");

        public TimeSpan? ReminderTime
        {
            get { return _value.ReminderTime; }
            set { SetProperty(ref _value.ReminderTime, value, ReminderTimeProperty); }
        }
        private static readonly PropertyChangedEventArgs ReminderTimeProperty = new PropertyChangedEventArgs("ReminderTime");

        public Valiant Valiant
        {
            // Reads the current inventory item each time rather than a stored copy.
            get { return _heroInventory.Item; }
        }

        private NotifyRecord _value;
        private WelneLio.Inventories.INotifyItemChangedItem<Valiant> _heroInventory;
        /// <summary>
        /// Optional energy requirement; a null delegate or a null result skips both energy checks.
        /// </summary>
        private Func<int?> _requiredEnergy;

        public HeroMarchInfoModel(WelneLio.Inventories.INotifyItemChangedItem<Valiant> hero, DataModels.User user, Func<int?> requiredEnergy = null)
        {
            _heroInventory = hero;
            _requiredEnergy = requiredEnergy;
            // The thumbnail is built once from the item at construction, so the item must be
            // non-null here; Update never rebuilds it.
            HeroThumbnail = new HeroThumbnailContentModel(hero.Item.Info, user, clickable: true, isVisibleLevel: true);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Inventory updates, a one-second timer and an immediate call all run the same Update,
            // so remaining time and energy refresh even without item changes; the subscription is
            // kept in Disposables.
            Disposables.Add(_heroInventory.ItemUpdated().Subscribe(x =>
            {
                Update();
            }));

            AddIntervalUpdate(() => { Update(); }, TimeSpan.FromSeconds(1));

            Update();
        }

        public void Update()
        {
            var hero = _heroInventory.Item;
            var operationalJob = hero.OperationalJob;

            Availability = GetAvailability(hero, operationalJob);
            // Recovery time is stored as formatted text and is not shown by HeroMarchInfo, which
            // ignores its change.
            EnergyTotalRecoveryTime = hero.Energy.RecoveryTime.Format();
            // Both operands are float, so a zero Capacity gives NaN or infinity instead of
            // throwing.
            EnergyDegree = (float)hero.Energy.Current / (float)hero.Energy.Capacity;
            EnergyDegreeText = hero.Energy.FormatFraction();
            // Any operational job is cast to IBattleJob; a job that does not implement it throws
            // InvalidCastException here.
            ReminderTime = operationalJob != null ? (TimeSpan?)((IBattleJob)operationalJob).RemainderTime : null;
        }

        private Belsavio.Pages.March.ValiantAvailability GetAvailability(Valiant hero, IOperationalJob operationalJob)
        {
            // Job status outranks hero status: a captured hero on a rally reads RallyPreparation
            // here.
            var availability = GetAvailabilityJob(operationalJob);
            if(availability != Pages.March.ValiantAvailability.Available)
            {
                return availability;
            }
            return GetAvailabilityValiant(hero);
        }

        private Pages.March.ValiantAvailability GetAvailabilityJob(IOperationalJob operationalJob)
        {
            if(operationalJob != null)
            {
                // Any job type not matched below counts as OnMarch; only the absence of a job
                // yields Available.
                if(operationalJob.OperationType == OperationType.SrpcParameterGain)
                {
                    return Belsavio.Pages.March.ValiantAvailability.GoBack;
                }
                else if(operationalJob.OperationType == OperationType.CollectAbilityItem)
                {
                    return Pages.March.ValiantAvailability.OnCollection;
                }
                else if(operationalJob.OperationType == OperationType.Rally)
                {
                    return Pages.March.ValiantAvailability.RallyPreparation;
                }
                return Pages.March.ValiantAvailability.OnMarch;
            }

            return Belsavio.Pages.March.ValiantAvailability.Available;
        }

        private Pages.March.ValiantAvailability GetAvailabilityValiant(Valiant hero)
        {
            // Only valiants of the Hero kind have their status checked; other kinds and unlisted
            // statuses fall through to the energy checks.
            if(hero.Discriminator == ValiantType.Hero)
            {
                var realHero = (ValiantHero)hero;
                if(realHero.StatusType == DataModels.HeroStatusType.Captured)
                {
                    return Pages.March.ValiantAvailability.Captured;
                }
                else if(realHero.StatusType == DataModels.HeroStatusType.Sealed)
                {
                    return Pages.March.ValiantAvailability.Sealed;
                }
                else if(realHero.StatusType == DataModels.HeroStatusType.Dead)
                {
                    return Pages.March.ValiantAvailability.Dead;
                }
            }

            if(_requiredEnergy != null)
            {
                // The delegate is invoked twice: the first result is compared with Capacity and
                // the second with Current. With capacity 50 and current 20, a requirement of 60
                // gives LackMaxEnergy and 30 gives LackEnergy.
                var maxRequiredEnergy = _requiredEnergy();
                if (maxRequiredEnergy != null && hero.Energy.Capacity < maxRequiredEnergy) return Pages.March.ValiantAvailability.LackMaxEnergy;
                var requiredEnergy = _requiredEnergy();
                if (requiredEnergy != null && hero.Energy.Current < requiredEnergy) return Pages.March.ValiantAvailability.LackEnergy;
            }
            return Belsavio.Pages.March.ValiantAvailability.Available;
        }

        public Belsavio.Pages.March.ValiantAvailability GetAvailabilityForFieldBossMarch()
        {
            var hero = _heroInventory.Item;
            // Reverses the precedence of GetAvailability: hero status and energy are checked
            // before the job, so a captured hero on a rally reads Captured here.
            var availabilityValiant = GetAvailabilityValiant(hero);
            if (availabilityValiant != Pages.March.ValiantAvailability.Available)
            {
                return availabilityValiant;
            }

            var availabilityJob = GetAvailabilityJob(hero.OperationalJob);
            return availabilityJob;
        }
    }
}
