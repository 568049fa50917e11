/*
 * Shows a valiant's header: name, level with exp progress, friendship level, and optional buttons
 * that open consumable dialogs for exp or friendship points. ValiantHeaderContentModel copies the
 * needed values from a Valiant when it is built. The view applies them on each data context
 * change, and once at start if a data context is set. For a hero whose status is InPeriodTask, the
 * name, the exp bar and text, and the friendship bar and level are left as they were.
 */
namespace Belsavio.Pages.Valiant
{
    using System;
    using Belsavio.DataModels;
    using WelneLio;
    using WelneLio.Inventories;
    using WelneLio.UI.Controls;
	using UnityEngine;
    using UnityEngine.UI;
    using GeneratedCommon.Tasks;
    using Belsavio.Controls;
    using Belsavio.Dialog;
    using Belsavio.ResourceModel;
    using System.Threading.Tasks;

	[WelneLio.DataContextType(typeof(ValiantHeaderContentModel))]
    public class ValiantHeaderContent : CommonView, IComposite, ICommonSuppressibleDialogUser, IGoldConsumptionDialogUser, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDataContextType, IDialogUser
    {
        #region SerializeField

        [SerializeField]
        Text _nameText = null;

        /// <summary>
        /// Pairs a slider with the text that shows its value, so each bar is set up as one
        /// serialized field.
        /// </summary>
        [Serializable]
        struct SliderProperty
        {
            [SerializeField]
            Slider _slider;

            public Slider Slider
            {
                get { return _slider; }
                set { _slider = value; }
            }

            [SerializeField]
            Text _value;

            public Text Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        [SerializeField]
        SliderProperty _levelProperty = default(SliderProperty);

        [SerializeField]
        SliderProperty _expProperty =default(SliderProperty);

        [SerializeField]
        CommonButton _expButton = null;

        [SerializeField]
        SliderProperty _friendshipProperty = default(SliderProperty);

        [SerializeField]
        CommonButton _friendshipButton = null;
  
        #endregion

        #region UIProperty

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantHeaderContentModel); }
        }

        public new ValiantHeaderContentModel ViewModel
        {
            get
            {
                return (ValiantHeaderContentModel)DataContext;
            }
        }

        #endregion

        #region ViewBind

        /// <summary>
        /// Every setter below reads ViewModel, so each is called only after the null check.
        /// Subscriptions come before the immediate apply so a data context set before Start is
        /// shown.
        /// </summary>
        void OnStart()
        {
            Action<object> OnChangedDataContext = dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
				SetName(ViewModel == null ? default(string) : ViewModel.Name);
				SetLevelParameter(ViewModel == null ? default(ILevelParameter) : ViewModel.LevelParameter);
				SetFriendshipPointLevelParameter(ViewModel == null ? default(ILevelParameter) : ViewModel.FriendshipPointLevelParameter);
            };
            DataContextChanged.Subscribe(OnChangedDataContext);
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
				SetName(ViewModel == null ? default(string) : ViewModel.Name);
				SetLevelParameter(ViewModel == null ? default(ILevelParameter) : ViewModel.LevelParameter);
				SetFriendshipPointLevelParameter(ViewModel == null ? default(ILevelParameter) : ViewModel.FriendshipPointLevelParameter);
			}
		}

		#endregion

		#region StartInternal

		/// <summary>
		/// The exp and friendship buttons are optional and checked for null wherever they are used;
		/// here they get fixed names.
		/// </summary>
		protected override void StartInternal()
        {
            OnStart();
            if (_expButton != null)
            {
                _expButton.Name = "ExpButton";
            }
            if (_friendshipButton != null)
            {
                _friendshipButton.Name = "FriendshipPointButton";
            }
        }

		#endregion

		#region MethodSetBinding

		void SetBindingThis(ValiantHeaderContentModel value)
		{
            // The id is taken once, so each click opens the dialog for the valiant bound at this
            // time. The click subscriptions are kept in DataContextDisposables. The dialog tasks
            // are started with FireAndForget, so the click handler does not wait for them.
            var valiantId = value.Valiant.Id;
            if (_expButton != null)
            {
                DataContextDisposables.Add(_expButton.Click.Subscribe(_ => ShowConsumableValiantExpDialogAsync(valiantId).FireAndForget()));
            }
            if (_friendshipButton != null)
            {
                DataContextDisposables.Add(_friendshipButton.Click.Subscribe(_ => ShowConsumableValiantFriendshipPointDialogAsync(valiantId).FireAndForget()));
            }
        }

        void SetName(string value)
        {
            // For an InPeriodTask hero, the name text is left unchanged.
            if (ViewModel.HeroStatusType == HeroStatusType.InPeriodTask)
            {
                return;
            }
            _nameText.text = value;
        }

        void SetLevelParameter(ILevelParameter value)
        {
            _levelProperty.Value.text = value.Level.ToString();
            // The progress is scaled by ViewConstants.HeroExpSliderMaxtValue, so a progress of 0.5
            // places the slider at half that value.
            _levelProperty.Slider.value = value.GetExpProgress() * ViewConstants.HeroExpSliderMaxtValue;

            if (ViewModel.HeroStatusType != HeroStatusType.InPeriodTask)
            {
                // The exp bar and its text are set by the level parameter itself, and only outside
                // InPeriodTask.
                value.SetLevelParameter(_expProperty.Slider, _expProperty.Value);
            }

            // A null NextExp makes the exp button non-interactable; otherwise it can be pressed.
            var expIsAvailable = value.NextExp != null;
            if (_expButton != null)
            {
                _expButton.Interactable = expIsAvailable;
            }
        }

        void SetFriendshipPointLevelParameter(ILevelParameter value)
		{
            // Outside InPeriodTask, the friendship slider is updated from the parameter and its
            // text shows the friendship level.
            if (ViewModel.HeroStatusType != HeroStatusType.InPeriodTask)
            {
                _friendshipProperty.Slider.UpdateValue(value);
                _friendshipProperty.Value.text = value.Level.ToString();
            }

            // Same rule as for exp: the friendship button is interactable only while NextExp is
            // not null.
            var expIsAvailable = value.NextExp != null;
            if (_friendshipButton != null)
            {
                _friendshipButton.Interactable = expIsAvailable;
            }
        }

		private Task ShowConsumableValiantFriendshipPointDialogAsync(int valiantId)
		{
			// Both dialog methods go through the consumable dialog manager, keyed by the valiant
			// id, and return its task.
			return this.GetConsumableDialogManager().ShowValiantFriendshipPointAsync(valiantId);
		}

		private Task ShowConsumableValiantExpDialogAsync(int valiantId)
		{
			return this.GetConsumableDialogManager().ShowValiantExpAsync(valiantId);
		}

		#endregion
	}

	public class ValiantHeaderContentModel
	{
        readonly INotifyItemChangedItem<Valiant> _hero;

        /// <summary>
        /// Values are read from the valiant once, here. The class raises no change notice and its
        /// setters are private, so showing new values needs a new model as the data context.
        /// </summary>
        public ValiantHeaderContentModel(Valiant valiant)
        {
            Valiant = valiant;
            Name = valiant.Name;
            LevelParameter = valiant.CreateLevelParameter();
            FriendshipPointLevelParameter = valiant.CreateFriendshipPointLevelParameter();
            // Only a valiant with IsHero is cast to ValiantHero for its status; any other valiant
            // gets the default HeroStatusType.
            HeroStatusType = valiant.IsHero ? ((ValiantHero)valiant).StatusType : default(HeroStatusType);
        }
        public Valiant Valiant { get; private set; }
		public string Name { get; private set; }
		public ILevelParameter LevelParameter { get; private set; }
		public ILevelParameter FriendshipPointLevelParameter { get; private set; }
        public HeroStatusType HeroStatusType { get; private set; }
	}
}
