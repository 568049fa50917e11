/*
 * Renders one selectable rank row. The button label shows the bound model's DisplayName, and the
 * selection image is visible only while the model's IsSelected is true. StartInternal runs
 * OnStart, which binds at once if a model is already set. OnStart also subscribes so that later
 * data-context changes and IsSelected notifications refresh the row. A button click only forwards
 * this view through _Click and does not change selection; the row's look changes only when the
 * model raises IsSelected.
 */
namespace Belsavio.Pages.Reports
{
    using System;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(ReportMailAddressSelectionAllianceRankContentModel))]
    public class ReportMailAddressSelectionAllianceRankContent : CommonView, IDataContextType
    {
        [SerializeField]
        private CommonButton _selectButton;

        [SerializeField]
        private Image _selectImage;

        Type IDataContextType.DataContextType { get { return typeof(ReportMailAddressSelectionAllianceRankContentModel); } }

        public ReportMailAddressSelectionAllianceRankContentModel ViewModel
        {
            get { return (ReportMailAddressSelectionAllianceRankContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            // When the new context is null, this returns early and the previous label and image
            // state stay as they were.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                this.SetBindingThis(this.ViewModel);
                this.SetIsSelected(this.ViewModel == null ? false : this.ViewModel.IsSelected);
            });

            // Only IsSelected notifications update the view; a DisplayName notification is
            // received but leaves the label unchanged.
            this.SourcePropertyChangedEvent.Subscribe((EventPattern<System.ComponentModel.PropertyChangedEventArgs> value) =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "IsSelected":
                        this.SetIsSelected(this.ViewModel == null ? false : this.ViewModel.IsSelected);
                        break;

                    case "DisplayName":
                        break;

                    default:
                        break;
                }
            });

            // This binds right away when a model was assigned before Start ran, so the row does
            // not stay blank until the next change.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetIsSelected(this.ViewModel == null ? false : this.ViewModel.IsSelected);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();

            // The subscription goes into Disposables, so it lasts for the view's lifetime rather
            // than for one data context.
            Disposables.Add(_selectButton.Click.Subscribe(_ =>
            {
                this._Click.OnNext(this);
            }));
        }

        private void SetBindingThis(ReportMailAddressSelectionAllianceRankContentModel value)
        {
            this._selectButton.Label = value.DisplayName;
        }

        private void SetIsSelected(bool value)
        {
            // This turns the image's whole GameObject on or off, so an unselected row shows no
            // selection mark at all.
            _selectImage.gameObject.SetActive(value);
        }
    }
}
