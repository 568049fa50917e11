/*
 * Builds boost lists grouped by category. A category view model takes its name from a category
 * master and turns that category's boost masters into one content model each, ordered by Order
 * with unset orders last. The base category model builds each content model with false as the
 * third argument and the alliance variant with true, through a virtual method. Category views show
 * the name and hand the items to a list view as an array. Each boost row shows name, icon,
 * remaining time, progress and user name, and its use button opens the consumable dialog for that
 * boost's parameter code.
 */
namespace Belsavio.Common.Boost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WelneLio;
    using WelneLio.ComponentModel;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using GeneratedCommon.Tasks;
    using Belsavio.Controls;
    using Belsavio.DataModels;
    using Belsavio.Dialog;
    using Belsavio.ResourceModel;

    [DataContextType(typeof(AllianceBoostCategoryContentModel))]
    public class AllianceBoostCategoryContent : CommonView, IDataContextType
    {
        /// <summary>
        /// Text for the category name; the list below it receives the boost rows.
        /// </summary>
        [SerializeField] private Text _categoryNameText;
        [SerializeField] private ListView _contentListView;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AllianceBoostCategoryContentModel); }
        }

        public AllianceBoostCategoryContentModel ViewModel
        {
            get { return (AllianceBoostCategoryContentModel)DataContext; }
        }
        
        /// <summary>
        /// Name and Items are pushed to the view on each context change, on their own
        /// notifications, and once here if a context is already set; other property names are
        /// ignored.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) { return; }
                this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name":
                        this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                        break;
                    case "Items":
                        this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
                        break;
                    default:
                        break;
                }
            });
            if (this.ViewModel != null)
            {
                this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }
        
        private void SetName(String value)
        {
            _categoryNameText.text = value;
        }

        /// <summary>
        /// ToArray materializes the items on each call, which runs the deferred query from the
        /// category model again and builds new content models; a null value makes ToArray throw
        /// ArgumentNullException.
        /// </summary>
        private void SetItems(IEnumerable<BoostContentModel> value)
        {
            _contentListView.DataContext = value.ToArray();
        }
    }

    // ViewModels.
    public class AllianceBoostCategoryContentModel : BoostCategoryContentModel
    {
        public AllianceBoostCategoryContentModel(BoostMaster[] masters, BoostCategoryMaster categoryMaster, JobRepository repository) : base(masters, categoryMaster, repository)
        {
        }

        /// <summary>
        /// Alliance rows build their content models with true as the third argument, where the base
        /// class passes false.
        /// </summary>
        protected override BoostContentModel GetContentModel(BoostMaster master, JobRepository repository)
        {
            return new BoostContentModel(master, repository, true);
        }
    }

    [DataContextType(typeof(BoostCategoryContentModel))]
    public class BoostCategoryContent : CommonView, IDataContextType
    {
        [SerializeField] private Text _categoryNameText;
        [SerializeField] private ListView _contentListView;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(BoostCategoryContentModel); }
        }

        public BoostCategoryContentModel ViewModel
        {
            get { return (BoostCategoryContentModel)DataContext; }
        }
        
        /// <summary>
        /// Same three update routes as the alliance view: context change, Name or Items
        /// notification, and once for a context already set.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) { return; }
                this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name":
                        this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                        break;
                    case "Items":
                        this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
                        break;
                    default:
                        break;
                }
            });
            if (this.ViewModel != null)
            {
                this.SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                this.SetItems(this.ViewModel == null ? default(BoostContentModel[]) : this.ViewModel.Items);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }
        
        private void SetName(String value)
        {
            _categoryNameText.text = value;
        }

        /// <summary>
        /// Each call materializes the items afresh, so the query in BoostCategoryContentModel runs
        /// again and creates new content models.
        /// </summary>
        private void SetItems(IEnumerable<BoostContentModel> value)
        {
            _contentListView.DataContext = value.ToArray();
        }
    }

    // ViewModels.
    public class BoostCategoryContentModel : DisposeOnDetachingBindableBase, IBoostCategoryContentModel
    {
        private struct NotifyRecord
        {
            public String Name;
            public IEnumerable<BoostContentModel> Items;
        }

        private NotifyRecord _value;

        /// <summary>
        /// Name comes from the category master. Items is a deferred query: masters are ordered by
        /// Order with a null Order treated as Int32.MaxValue, so Orders 3, null, 1 give 1, 3, null;
        /// ties, including an explicit Int32.MaxValue, keep input order since OrderBy is stable.
        /// GetContentModel runs during enumeration, not in this constructor, so a subclass override
        /// applies.
        /// </summary>
        public BoostCategoryContentModel(BoostMaster[] masters, BoostCategoryMaster categoryMaster, JobRepository repository)
        {
            this.Name = categoryMaster.Name;
            this.Items = masters
                .OrderBy(x => x.Order ?? Int32.MaxValue)
                .Select(x => GetContentModel(x, repository));
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Name");
        private static readonly System.ComponentModel.PropertyChangedEventArgs ItemsProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Items");

        public String Name
        {
            get { return _value.Name; }
            set {base.SetProperty(ref _value.Name, value, NameProperty);}
        }

        public IEnumerable<BoostContentModel> Items
        {
            get { return _value.Items; }
            set {base.SetProperty(ref _value.Items, value, ItemsProperty);}
        }

        /// <summary>
        /// Base rows pass false as the third argument; subclasses override this to build rows
        /// differently.
        /// </summary>
        protected virtual BoostContentModel GetContentModel(BoostMaster master, JobRepository repository)
        {
            return new BoostContentModel(master, repository, false);
        }
    }

    [DataContextType(typeof(BoostContentModel))]
    public class BoostContent : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField] private Image _thumbnailImage;
        [SerializeField] private Text _nameText;
        [SerializeField] private Text _timeText;
        [SerializeField] private Slider _timeSlider;
        [SerializeField] private Text _userNameText;
        [SerializeField] private CommonButton _useButton;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(BoostContentModel); }
        }

        public BoostContentModel ViewModel
        {
            get { return (BoostContentModel)DataContext; }
        }
        
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) { return; }
                this.SetBindingThis(this.ViewModel);
                this.SetRemainderTime(this.ViewModel == null ? default(Nullable<TimeSpan>) : this.ViewModel.RemainderTime);
                this.SetRemainderProgress(this.ViewModel == null ? default(Nullable<Single>) : this.ViewModel.RemainderProgress);
                this.SetUserName(this.ViewModel == null ? default(String) : this.ViewModel.UserName);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "RemainderTime":
                        this.SetRemainderTime(this.ViewModel == null ? default(Nullable<TimeSpan>) : this.ViewModel.RemainderTime);
                        break;
                    case "RemainderProgress":
                        this.SetRemainderProgress(this.ViewModel == null ? default(Nullable<Single>) : this.ViewModel.RemainderProgress);
                        break;
                    case "UserName":
                        this.SetUserName(this.ViewModel == null ? default(String) : this.ViewModel.UserName);
                        break;
                    case "Master":
                        break;
                    case "IsAllianceBoost":
                        break;
                    default:
                        break;
                }
            });
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetRemainderTime(this.ViewModel == null ? default(Nullable<TimeSpan>) : this.ViewModel.RemainderTime);
                this.SetRemainderProgress(this.ViewModel == null ? default(Nullable<Single>) : this.ViewModel.RemainderProgress);
                this.SetUserName(this.ViewModel == null ? default(String) : this.ViewModel.UserName);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        /// <summary>
        /// Each binding adds a click subscription to DataContextDisposables and sets the button's
        /// Name to BoostContent followed by the parameter code's Value, so a Value of 7 gives
        /// BoostContent7.
        /// </summary>
        private void SetBindingThis(BoostContentModel value)
        {
            this.DataContextDisposables.Add(_useButton.Click.Subscribe(_ => this.ShowDialogAsync(value).FireAndForget()));
            _useButton.Name = "BoostContent" + value.Master.ParameterCode.Value;

            _nameText.text = value.Master.Name;
            // The icon load is started through the asset manager and not awaited, so the rest of
            // the binding goes on without waiting for the image.
            _thumbnailImage.SetBoostCategoryIconAsync(this.GetAssetManager(), value.Master.ParameterCode).FireAndForget();
        }

        private void SetRemainderTime(Nullable<TimeSpan> value)
        {
            // No remaining time gives an empty string; otherwise the TimeSpan's Format extension
            // produces the text.
            _timeText.text = value.HasValue ? value.Value.Format() : String.Empty;
        }

        private void SetRemainderProgress(Nullable<Single> value)
        {
            // A missing progress value resets the slider to 0 rather than keeping its last
            // position.
            _timeSlider.value = value.HasValue ? value.Value : 0;
        }

        private void SetUserName(String value)
        {
            // The user name text is optional on the view; when it is not assigned the name is
            // skipped.
            if (_userNameText == null) { return; }
            _userNameText.text = value;
        }

        private System.Threading.Tasks.Task ShowDialogAsync(BoostContentModel data)
        {
            // Opens the boost consumable dialog for this row's parameter code and target
            // consumable types, passing base.CancelOnDestroy and true along with them.
            return this.GetConsumableDialogManager().ShowBoostAsync(data.Master.ParameterCode, base.CancelOnDestroy, true, data.TargetConsumableTypes);
        }
    }

    /// <summary>
    /// A boost dialog row of boosts of one category, named after the category of the masters given
    /// (at least one).
    /// </summary>
    public class NormalBoostCategoryContentModel : BoostCategoryContentModel
    {
        /// <summary>
        /// Looks up the category master whose Id equals the first master's CategoryId and uses the
        /// sync repository's JobRepository for the rows; an empty masters array throws
        /// IndexOutOfRangeException and no matching category makes First throw
        /// InvalidOperationException.
        /// </summary>
        public NormalBoostCategoryContentModel(Belsavio.Models.OptionModel optionModel, SyncRepository syncRepository, BoostMaster[] masters)
            : base(masters, syncRepository.Masters.BoostCategoryMasters.First(x => x.Id == masters[0].CategoryId), syncRepository.JobRepository)
        {
        }
    }

}
