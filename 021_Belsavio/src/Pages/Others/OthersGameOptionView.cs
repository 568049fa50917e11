/*
 * Drives a settings page with four tab toggles above one scrolling list of option contents. When a
 * data context arrives, SetData checks its type, labels the tabs and subscribes to them through
 * OnDataInitializing, and then gives the model's Contents to the list view. Turning a tab on
 * resets the scroll position and calls Invalidate on the model for that tab type. A Contents
 * change notification from the model refreshes the list. The Await methods turn list item results
 * and the return button click into tasks that a caller awaits.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersGameOptionPageModel))]
    public class OthersGameOptionView : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region Serialize Field

        /// <summary>
        /// header text.
        /// </summary>
        [SerializeField]
        Text _titleText = default;

        /// <summary>
        /// content scroll rect manager
        /// </summary>
        [SerializeField]
        ScrollRectManager _scrollRectManager = default;

        /// <summary>
        /// list view
        /// </summary>
        [SerializeField]
        ListView _contentListView = default;

        /// <summary>
        /// tab toggles
        /// </summary>
        [SerializeField]
        List<CommonToggle> _tabToggles = default;

        /// <summary>
        /// return button.
        /// </summary>
        [SerializeField]
        CommonButton _returnButton = default;

        #endregion

        #region Toggle Properties

        /// <summary>
        /// Each tab is found by casting its enum value to an index, so the serialized _tabToggles
        /// list must be in the enum's numeric order. An enum value past the end of the list makes
        /// the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        CommonToggle PlayingToggle => _tabToggles[(int)GameOptionTabType.Playing];
        CommonToggle EnvironmentToggle => _tabToggles[(int)GameOptionTabType.Environment];
        CommonToggle NotificationToggle => _tabToggles[(int)GameOptionTabType.Notification];
        CommonToggle GeneralToggle => _tabToggles[(int)GameOptionTabType.General];

        #endregion

        #region Override Methods

        protected override void StartInternal()
        {
            _titleText.text = ScriptLocalization.TermDefinition_OthersGameOptionView.Configuration;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Runs after a data context change and returns the model's settings load. ViewModel is a
        /// cast of DataContext, so the model must already be set at this point.
        /// </summary>
        protected override Task OnDataContextChangedAsync(CancellationToken ct)
        {
            return this.ViewModel.LoadSettingsAsync(ct);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Environment toggle is switched on before any tab subscription exists. ChangeTab is
        /// then called directly, so the scroll reset and Invalidate for the starting tab do not
        /// depend on a toggle event.
        /// </summary>
        void OnDataInitializing(OthersGameOptionPageModel data)
        {
            // initialize toggle
            EnvironmentToggle.IsOn = true;

            // initialize tab
            InitializeTab(data, GameOptionTabType.Playing, ScriptLocalization.TermDefinition_OthersGameOptionView.Playing);
            InitializeTab(data, GameOptionTabType.Environment, ScriptLocalization.TermDefinition_OthersGameOptionView.Environment);
            InitializeTab(data, GameOptionTabType.Notification, ScriptLocalization.TermDefinition_OthersGameOptionView.Notification);
            InitializeTab(data, GameOptionTabType.General, ScriptLocalization.TermDefinition_OthersGameOptionView.General);

            // change tab first time to reset all content scrolls
            ChangeTab(data, GameOptionTabType.Environment, true);
        }

        /// <summary>
        /// The subscription goes into DataContextDisposables, so it lasts only as long as the
        /// current data context. It captures the model passed in here, so later tab changes act on
        /// that model.
        /// </summary>
        void InitializeTab(OthersGameOptionPageModel data, GameOptionTabType type, string name)
        {
            // set label
            var tabCtrl = _tabToggles[(int)type];
            tabCtrl.Label = name;

            // add result event for dispose

            DataContextDisposables.Add(
                tabCtrl.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        this.ChangeTab(data, type, isOn);
                    }));
        }

        /// <summary>
        /// Only the on transition does anything; a tab turning off is ignored. Resetting the scroll
        /// comes before Invalidate, so the refreshed tab content starts from the reset position.
        /// </summary>
        void ChangeTab(OthersGameOptionPageModel data, GameOptionTabType type, bool isOn)
        {
            if(isOn == false)
                return;

            _scrollRectManager.SetVerticalNormalizedPosition(default);
            data.Invalidate(type);
        }

        #endregion

        #region Binding Properties

        /// <summary>
        /// The binding name matches the model's Contents property. Assigning the list to the list
        /// view's DataContext is what makes the rows change.
        /// </summary>
        [BindingProperty("Contents")]
        public System.Collections.IList Contents
        {
            set
            {
                _contentListView.DataContext = value;
            }
        }

        #endregion

        #region Public Task Wrap Methods

        /// <summary>
        /// Filters the list view's item results down to PreloadAsset and completes on the first
        /// match. Each call makes a fresh subscription, and ct is passed on to ToFirstTask.
        /// </summary>
        public Task AwaitAssetLoad(CancellationToken ct)
        {
            return _contentListView.ViewResultAsObservable<GameOptionContentResult>()
                               .Where(x => x == GameOptionContentResult.PreloadAsset)
                               .ToFirstTask(ct);
        }

        public Task AwaitChangeLanguageAndLogout(CancellationToken ct)
        {
            return _contentListView.ViewResultAsObservable<GameOptionContentResult>()
                               .Where(x => x == GameOptionContentResult.ChangeLanguageAndLogout)
                               .ToFirstTask(ct);
        }

        /// <summary>
        /// The cancel sound is set before awaiting, so the first click after this call plays it.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
        #endregion

        #region Data Context

        Type IDataContextType.DataContextType => typeof(OthersGameOptionPageModel);

        public OthersGameOptionPageModel ViewModel { get { return (OthersGameOptionPageModel)DataContext; } }

        /// <summary>
        /// A null source is ignored. A model of the wrong type throws InvalidCastException before
        /// base.SetData runs. base.SetData runs before the typed SetData, so ViewModel and
        /// DataContext already point at the new model while the tabs are set up.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            var data = source as OthersGameOptionPageModel;
            if (data == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Others.OthersGameOptionPageModel");

            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Tabs are set up before Contents is assigned, so the first Invalidate from ChangeTab runs
        /// before the list gets its data.
        /// </summary>
        void SetData(OthersGameOptionPageModel data)
        {
            OnDataInitializing(data);
            this.Contents = data.Contents;
        }

        /// <summary>
        /// nameof(Contents) gives "Contents", the same name the model's property raises, so only
        /// that notification refreshes the list.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as OthersGameOptionPageModel;
            if (data == null)
                return;

            if (e.PropertyName == nameof(Contents))
                this.Contents = data.Contents;
        }

        #endregion
    }
}
