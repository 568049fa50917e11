/*
 * Lists equipment series as banner tiles in a virtualized grid and reports which one the user
 * picks. Initialization preloads the series banner textures. The grid and an empty-state message
 * are refreshed at start, when the DataContext is replaced, and when the model reports a
 * SeriesMasters change. Callers await either the return button or a series click.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyEquipmentSeriesSelectionPageModel))]
    public class SmithyEquipmentSeriesSelectionPage : PageViewBase<MainScene>, IDataContextType, IAssetConsumer, IDialogUser, IHelpDialogUser
    {
        [SerializeField]
        private VirtualizingGridListView _virtualizingGridListViewSeriesMasters = null;
        [SerializeField]
        private Text _titleText = null;
        [SerializeField]
        private Text _contentListText = null;
        [SerializeField]
        private CommonButton _returnButton = null;
        System.Type IDataContextType.DataContextType => typeof(SmithyEquipmentSeriesSelectionPageModel);
        public SmithyEquipmentSeriesSelectionPageModel ViewModel => (SmithyEquipmentSeriesSelectionPageModel)DataContext;

        /// <summary>
        /// The initial push after subscribing covers a model assigned before start. Later
        /// replacements arrive through DataContextChanged.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                _virtualizingGridListViewSeriesMasters.DataContext = ViewModel?.SeriesMasters;
                SetSeriesMasters(ViewModel?.SeriesMasters);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(SmithyEquipmentSeriesSelectionPageModel.SeriesMasters):
                        _virtualizingGridListViewSeriesMasters.DataContext = ViewModel?.SeriesMasters;
                        SetSeriesMasters(ViewModel?.SeriesMasters);
                        break;
                }
            });

            if (ViewModel == null) return;
            _virtualizingGridListViewSeriesMasters.DataContext = ViewModel?.SeriesMasters;
            SetSeriesMasters(ViewModel?.SeriesMasters);
        }

        protected override void StartInternal()
        {
            OnStart();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyEquipmentSeriesSelectionPage.EventEquipment;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // ids is read from ViewModel directly, so the DataContext must already be set when
            // initialization runs.
            var ids = ViewModel.SeriesMasterImageIds;

            // With no image IDs the preload is skipped and initialization finishes at once.
            if (ids.Any())
            {
                yield return this.PreloadBannerTexturesAsync(WWWBannerTextureType.EquipmentSeries, ids);
            }
        }

        /// <summary>
        /// The message text serves as an empty-state notice. A null or empty array shows the
        /// not-found text, and any entry clears it. For example, zero series show the notice, while
        /// one series leaves the text blank.
        /// </summary>
        private void SetSeriesMasters(SmithyEquipmentSeriesContentModel[] value)
            => _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_SmithyEquipmentSeriesSelectionPage.EventEquipmentNotFound;

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned as waiting begins, before the click resolves the task.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Resolves with the Master of the first clicked tile. Items must be
        /// SmithyEquipmentSeriesContentModel for the cast to succeed.
        /// </summary>
        public Task<EquipmentSeriesMaster> AwaitEquipmentSeriesClick(CancellationToken ct)
            => _virtualizingGridListViewSeriesMasters.ItemClicked
                .ToFirstTask(ct)
                .OnSuccess(t => ((SmithyEquipmentSeriesContentModel)t.EventArgs.Item).Master);
    }
}
