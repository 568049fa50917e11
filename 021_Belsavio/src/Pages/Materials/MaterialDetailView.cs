/*
 * Shows one material's details (name, thumbnail, grade, held count, optional drop series,
 * description and the equipment recipes that use it) and lets the user page to neighbouring
 * materials. OnStart is called from StartInternal. It subscribes to data-context replacement and
 * to the view model's property notifications, and it also applies the view model that is present
 * right away. Each notification goes to one Set method, which rewrites only its own widgets. The
 * previous and next buttons run a coroutine that preloads the neighbour's texture and only then
 * asks the view model to move, and the move comes back as fresh Material notifications. Callers
 * leave the screen through AwaitReturn or ReceipeSelected.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Smithy;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Materials
{
    [DataContextType(typeof(MaterialDetailViewModel))]
    public class MaterialDetailView : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private ContentControl _thumbnailContent;
        [SerializeField] private Text _gradeLabelText;
        [SerializeField] private Text _gradeText;
        [SerializeField] private Text _quantityLabelText;
        [SerializeField] private Text _quantityText;
        [SerializeField] private GameObject _seriesNameGroup;
        [SerializeField] private Text _seriesNameHeaderText;
        [SerializeField] private Text _seriesNameText;
        [SerializeField] private Text _descriptionHeaderText;
        [SerializeField] private Text _descriptionText;
        [SerializeField] private Text _receipeHeaderText;
        [SerializeField] private VirtualizingGridListView _receipeContentListView;
        [SerializeField] private Text _receipeContentListText;
        [SerializeField] private GameObject _pagingGroup;
        [SerializeField] private CommonButton _prevButton;
        [SerializeField] private CommonButton _nextButton;
        [SerializeField] private CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(MaterialDetailViewModel);

        public MaterialDetailViewModel ViewModel
        {
            get { return (MaterialDetailViewModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // The cast in ViewModel yields null only when DataContext is null; in that case
                // the widgets keep showing the last material.
                if (ViewModel == null)
                {
                    return;
                }

                // The lambdas in SetBindingThis capture this instance, so the paging buttons act
                // on it; the subscriptions are held in DataContextDisposables.
                SetBindingThis(ViewModel);
                SetMaterial(ViewModel?.Material);
                SetCraftCandidates(ViewModel?.CraftCandidates);
                SetEquipmentSeriesMaster(ViewModel?.EquipmentSeriesMaster);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the three displayed properties cause a redraw. NextItem, PreviousItem and
                // any other name leave the widgets unchanged.
                switch (value.EventArgs.PropertyName)
                {
                    case "Material":
                        SetMaterial(ViewModel?.Material);
                        break;
                    case "CraftCandidates":
                        SetCraftCandidates(ViewModel?.CraftCandidates);
                        break;
                    case "EquipmentSeriesMaster":
                        SetEquipmentSeriesMaster(ViewModel?.EquipmentSeriesMaster);
                        break;
                    case "NextItem":
                        // NOP
                        break;
                    case "PreviousItem":
                        // NOP
                        break;
                    default:
                        break;
                }
            });

            // Applies the view model that exists now instead of waiting for a change notification
            // to deliver it.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetMaterial(ViewModel?.Material);
                SetCraftCandidates(ViewModel?.CraftCandidates);
                SetEquipmentSeriesMaster(ViewModel?.EquipmentSeriesMaster);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // Subscriptions and the first data apply run before the fixed labels below are
            // written.
            OnStart();

            _gradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade; // グレード
            _quantityLabelText.text = ScriptLocalization.TermDefinition_Common.NumberHeld; // 所持数

            _seriesNameHeaderText.text = ScriptLocalization.TermDefinition_MaterialDetailView.DroppedFieldBossName; // ドロップ地域
            _descriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.Details; // 詳細

            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back; // もどる

            _receipeHeaderText.text = ScriptLocalization.TermDefinition_MaterialDetailView.EquipmentToUseThisMaterial; // この素材を使う装備

            // Paging is hidden by default. AllowMoveMaterialIndex must be called after this runs,
            // because an earlier call would be undone here.
            _pagingGroup.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each button acts on the view model passed in, not on whatever DataContext holds when the
        /// click happens.
        /// </summary>
        void SetBindingThis(MaterialDetailViewModel value)
        {
            DataContextDisposables.Add(
                _prevButton.Click.Subscribe(_ => 
                    TaskHelper
                        .StartCoroutine(PreviousIterator(value))
                        .FireAndForget()
                ),
                _nextButton.Click.Subscribe(_ => 
                    TaskHelper
                        .StartCoroutine(NextIterator(value))
                        .FireAndForget()
                )
            );
        }

        /// <summary>
        /// MovePrevious runs only after the preload for the previous item's ImageId has completed.
        /// </summary>
        IEnumerator PreviousIterator(MaterialDetailViewModel value)
        {
            yield return this.PreloadMaterialTextureAsync(value.PreviousItem.ImageId);
            value.MovePrevious();
        }

        /// <summary>
        /// Same order as PreviousIterator: preload the next item's image first, then move the
        /// cursor.
        /// </summary>
        IEnumerator NextIterator(MaterialDetailViewModel value)
        {
            yield return this.PreloadMaterialTextureAsync(value.NextItem.ImageId);
            value.MoveNext();
        }

        void SetEquipmentSeriesMaster(EquipmentSeriesMaster value)
        {
            // A null master hides the drop-series group. The old name text is left in place but
            // not visible.
            _seriesNameGroup.SetActive(value != null);
            if (value != null)
            {
                _seriesNameText.text = value.Name;
            }
        }

        /// <summary>
        /// Expects a non-null material, since its members are read directly. The thumbnail uses
        /// QuantityDisplayMode.Hidden because the held count already goes to _quantityText.
        /// </summary>
        void SetMaterial(DataModels.Material value)
        {
            _titleText.text = value.Name;
            _thumbnailContent.DataContext =
                new MaterialThumbnailContentModel(value, QuantityDisplayMode.Hidden);
            _gradeText.text = value.DisplayGrade.FormatGrade();
            _quantityText.text = value.Quantity.ToSeparateString();

            _descriptionText.text = value.Description;
        }

        void SetCraftCandidates(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            // Null and empty arrays both count as empty and show the None text, while a non-empty
            // array clears it. The list receives the array unchanged, null included.
            _receipeContentListText.text = value.EmptyIfNull().Any()
                ? string.Empty
                : ScriptLocalization.TermDefinition_Common.None; // なし
            _receipeContentListView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting, so the press that completes the task plays
            // it.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct, false);
        }

        public IObservable<EquipmentRecipeMaster> ReceipeSelected
        {
            get
            {
                // Maps each row click to that row's recipe. The cast holds because
                // SetCraftCandidates fills the list only with
                // SmithyCraftEquipmentSelectionContentModel items.
                return _receipeContentListView.ItemClicked
                    .Select(x => ((SmithyCraftEquipmentSelectionContentModel) x.EventArgs.Item).Info.Recipe);
            }
        }

        public void AllowMoveMaterialIndex()
        {
            // Reveals the previous and next buttons. See StartInternal for the call order this
            // needs.
            _pagingGroup.gameObject.SetActive(true);
        }
    }
}
