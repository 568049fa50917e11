/*
 * Shows one troop skin entry in the skin selection list: a march animation of the skin master's
 * soldiers, the skin name, lock and selected markers, and a button greyed out while locked.
 * StartInternal builds the animation pool and the animation over _marchContainer before OnStart
 * subscribes, so the binding code finds _marchAnimation ready. The full binding runs on each
 * non-null data-context change, and once at start if a model is already set. Later IsSelected and
 * IsLocked changes only toggle their markers, and button clicks are forwarded with this view
 * through _Click.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.TroopsSkinSelection
{
    [DataContextType(typeof(TroopsSkinSelectionContentModel))]
    public class TroopsSkinSelectionContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        private CommonButton _contentButton;
        [SerializeField]
        private GameObject _marchContainer;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private GameObject _lockIconGroup;
        [SerializeField]
        private GameObject _selectedIconGroup;

        /// <summary>
        /// Pool handed to _marchAnimation; both are created once in StartInternal and parented to
        /// _marchContainer.
        /// </summary>
        private FieldMarchAnimationPool _marchAnimationPool;
        private FieldMarchAnimation _marchAnimation;

        Type IDataContextType.DataContextType
        {
            get { return typeof(TroopsSkinSelectionContentModel); }
        }

        public TroopsSkinSelectionContentModel ViewModel
        {
            get { return (TroopsSkinSelectionContentModel)DataContext; }
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged
            .Subscribe(dc =>
            {
                if(ViewModel == null) return;

                SetBindingThis(ViewModel);
                SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
                SetIsLocked(ViewModel == null ? false : ViewModel.IsLocked);
            });

        // Only IsSelected and IsLocked refresh the view; a Reward change, like any other property
        // name, leaves it as it is.
        SourcePropertyChangedEvent.Subscribe(value =>
        {
             switch (value.EventArgs.PropertyName)
             {
                 case "IsSelected":
                     SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
                     break;
                 case "IsLocked":
                     SetIsLocked(ViewModel == null ? false : ViewModel.IsLocked);
                     break;
                 case "Reward":
                     break;
             }
        });

            // Binds a model that is already set when OnStart runs, so the view does not wait for
            // the next context change.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
                SetIsLocked(ViewModel == null ? false : ViewModel.IsLocked);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            _marchAnimationPool = new FieldMarchAnimationPool(this.GetAssetManager(),
                _marchContainer.transform);
            _marchAnimation = new FieldMarchAnimation(_marchContainer, this, null);
            _marchAnimation.SetFieldMarchAnimationPool(_marchAnimationPool);

            OnStart();
        }

        private void SetBindingThis(TroopsSkinSelectionContentModel value)
        {
            // Clearing first removes the soldiers of the previously bound skin before the new
            // master's soldiers are added.
            _marchAnimation.Clear();
            _marchAnimation.Update(value.Master.ToMarchSoldier());

            _nameText.text = value.Master.Name;

            // Each bind adds one more click subscription to DataContextDisposables; a click pushes
            // this view into _Click.
            DataContextDisposables.Add(_contentButton.Click
                .Subscribe(_ => _Click.OnNext(this))
            );
        }

        private void SetIsLocked(bool value)
        {
            _lockIconGroup.SetActive(value);
            // A locked entry keeps its click subscription and only switches to AdvancedButton's
            // gray-out colours.
            _contentButton.UIButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        private void SetIsSelected(bool value)
        {
            _selectedIconGroup.SetActive(value);
        }
    }
}
