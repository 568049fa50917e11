/*
 * Combine screen showing the material contents and the required contents in two list views, with
 * footer buttons to combine one or all and a back button. The view binds itself in StartInternal
 * and again whenever its DataContext changes, while property notifications from the page model
 * refresh only the list that changed. Combine clicks are relayed through a single subject as a
 * boxed flag, true for all at once, which the hosting page subscribes to. Detail and return
 * requests are exposed as tasks that complete on the first matching event.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using UnityEngine.EventSystems;
using Belsavio;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    /// <summary>
    /// 하나씩 혹은 한꺼번에 강화,재료로 사용되는 아이템이 표시되는 화면
    /// </summary>
    [DataContextType(typeof(SmithyCombineMaterialPageModel))]
    public class SmithyCombineMaterialView : CommonView, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
    {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private ListView _contentListView = null;

        [SerializeField]
        private Text _requirementHeaderText = null;

        [SerializeField]
        private ListView _requiredContentListView = null;

        [SerializeField]
        private List<CommonButton> _footerButtons = null;

        [SerializeField]
        private CommonButton _returnButton = null;

        /// <summary>
        /// Shared by both footer buttons; the boxed value tells them apart.
        /// </summary>
        private Subject<Box<bool>> _combineButtonClicked = new Subject<Box<bool>>();

        private IDisposable _multipleCombineSubscription;

        private IDisposable _singleCombineSubscription;

        public SmithyCombineMaterialView()
        {
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCombineMaterialPageModel); }
        }

        public SmithyCombineMaterialPageModel ViewModel
        {
            get { return (SmithyCombineMaterialPageModel)DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null DataContext leaves the current bindings and lists as they are.
                if ((ViewModel == null))
                {
                    return;
                }
                
                SetBindingThis(ViewModel);
                // The lists are rebound after the buttons, from the model's current arrays, which
                // may be null.
                SetContentModels(ViewModel?.ContentModels);
                SetRequiredContents(ViewModel?.RequiredContents);
            });

            // Only the list named by the changed property is rebound; other property names are
            // ignored.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.ContentModels):                      
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(ViewModel.RequiredContents):
                        SetRequiredContents(ViewModel?.RequiredContents);
                        break;
                }
            });
            

            // Handles a DataContext set before Start, which the subscription above does not see.
            if ((ViewModel != null))
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetRequiredContents(ViewModel?.RequiredContents);
            }
        }

        /// <summary>
        /// The footer list must hold at least two buttons: index 0 combines all, and index 1
        /// combines one.
        /// </summary>
        public CommonButton MultipleCombineButton { get { return _footerButtons[0]; } }
        public CommonButton SingleCombineButton { get { return _footerButtons[1]; } }

        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialView.EnhanceMaterial;
            _requirementHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.RequiredElements;

            MultipleCombineButton.Label = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialView.EnhanceMultiple;
            SingleCombineButton.Label = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialView.EnhanceOne;            
           _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

            OnStart();
        }

        /// <summary>
        /// Runs on every DataContext change and replaces the earlier button subscriptions, so a
        /// rebound view sends one combine event for each click.
        /// </summary>
        private void SetBindingThis(SmithyCombineMaterialPageModel value)
        {            
            _multipleCombineSubscription?.Dispose();
            _multipleCombineSubscription = MultipleCombineButton.Click.Subscribe(_ =>
            {
                // True marks all at once; the page turns it into the full available quantity.
                _combineButtonClicked.OnNext(true.Box());
            });

            _singleCombineSubscription?.Dispose();
            _singleCombineSubscription = SingleCombineButton.Click.Subscribe(_ =>
            {
                // False makes the page combine a single unit.
                _combineButtonClicked.OnNext(false.Box());
            });
        }

        private void SetContentModels(IList<SmithyCombineMaterialContentModel> value)
        {
            _contentListView.DataContext = value;
        }

        private void SetRequiredContents(IList<ItemSufficiencyContentModel<DataModels.Material>> value)
        {
            _requiredContentListView.DataContext = value;
        }

        public IObservable<Box<bool>> CombineButtonClicked
        {
            get { return _combineButtonClicked; }
        }

        public Task<DataModels.Material> AwaitMaterialSelected(CancellationToken ct)
        {
            // Completes on the first item held in the required list, casting the item to
            // ItemSufficiencyContentModel and returning the material it wraps; an item of another
            // type makes the cast throw.
            return _requiredContentListView.ItemHeld.ToFirstTask(ct)
                .OnSuccess(x => ((ItemSufficiencyContentModel<DataModels.Material>)x.EventArgs.Item).Info.Item);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set on each call, before waiting for the first click.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
