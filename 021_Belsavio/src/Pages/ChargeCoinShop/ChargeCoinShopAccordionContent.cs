/*
 * Drives one collapsible group in the charge coin shop. It reads a
 * ChargeCoinShopAccordionContentModel, fills the header and description, binds a list of hero
 * content models, and shows or hides the list body. StartInternal hides the empty-list text and
 * then calls OnStart. OnStart subscribes to model replacement and property changes, then binds any
 * model already present. The expansion state lives on the model: the toggle writes it back
 * inverted, and SetIsExpanded pushes it out to both the toggle and the canvas group.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopAccordionContentModel))]
    public class ChargeCoinShopAccordionContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _headerText;

        [SerializeField]
        private CommonToggle _expansionToggle;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private CanvasGroup _contentCanvasGroup;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private Text _contentListText;

        Type IDataContextType.DataContextType => typeof(ChargeCoinShopAccordionContentModel);

        public ChargeCoinShopAccordionContentModel ViewModel => (ChargeCoinShopAccordionContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(_ =>
            {
                // A null model is skipped. Otherwise the header, list and expansion are rebuilt
                // together, in the same order as the start-up block below.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetIsExpanded(ViewModel?.IsExpanded ?? false);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the list contents and the expansion are reapplied on a property change. A
                // GroupMaster change, or any other property, updates nothing, so the header and
                // description keep their first bound values.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ChargeCoinShopAccordionContentModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(ChargeCoinShopAccordionContentModel.IsExpanded):
                        SetIsExpanded(ViewModel?.IsExpanded ?? false);
                        break;
                    case nameof(ChargeCoinShopAccordionContentModel.GroupMaster):
                        break;
                }
            });
            // Binds a model that is already set by the time Start runs.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetIsExpanded(ViewModel?.IsExpanded ?? false);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // The empty-list text stays hidden until SetContentModels receives an empty array.
            _contentListText.gameObject.SetActive(false);
            OnStart();
        }

        private void SetBindingThis(ChargeCoinShopAccordionContentModel value)
        {
            // Unlocked groups use a fixed localized header and NoPurchase as the empty text. Other
            // groups show the model's Title, with SoldOut as the empty text.
            if (value.IsUnlockedGroup)
            {
                _headerText.text = ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.UnlockedGroup;
                _contentListText.text = ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.NoPurchase;
            }
            else
            {
                _headerText.text = value.Title;
                _contentListText.text = ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.SoldOut;
            }
            if (!string.IsNullOrEmpty(value.Description))
            {
                _descriptionText.gameObject.SetActive(true);
                _descriptionText.text = value.Description;
            }
            else
            {
                _descriptionText.gameObject.SetActive(false);
            }
            // Each call adds these two subscriptions to DataContextDisposables. Clicked list items
            // are re-raised through _Click with the item's sender.
            DataContextDisposables.Add(new IDisposable[] {
                _expansionToggle.IsOnChanged.Subscribe(isOn =>
                {
                    // The mapping is inverted: toggle on means collapsed. This matches
                    // SetIsExpanded, which sets IsOn to !value.
                    value.IsExpanded = !isOn;
                }),
                _contentListView.ItemClicked.Subscribe(x => _Click.OnNext(x.Sender)),
            });
        }

        private void SetContentModels(ChargeCoinShopHeroContentModel[] value)
        {
            // The placeholder shows only for zero models, and Any() needs a non-null array.
            _contentListText.gameObject.SetActive(!value.Any());

            _contentListView.DataContext = value;
        }

        private void SetIsExpanded(bool value)
        {
            _expansionToggle.IsOn = !value;
            if (value)
            {
                _contentCanvasGroup.gameObject.SetActive(true);
                // The fade is started without being awaited. Collapsing resets alpha to 0, so each
                // expand begins from transparent.
                _contentCanvasGroup.FadeAsync(1, 0.2f).FireAndForget();
            }
            else
            {
                _contentCanvasGroup.alpha = 0;
                _contentCanvasGroup.gameObject.SetActive(false);
            }
        }
    }
}
