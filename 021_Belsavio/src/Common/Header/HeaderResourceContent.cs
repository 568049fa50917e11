/*
 * A tappable header entry for one resource. When it starts, it subscribes to data context changes
 * and source property changes, and applies any model that is already set. Applying a model renames
 * the object after the model's type and registers a short-click handler. That handler plays a
 * sound and publishes the type on Selected. Applying also writes the quantity, unit, status color
 * and icon. After that, each property notification refreshes only the part it concerns.
 */
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using System;
using WelneLio.UI.Controls;
using WelneLio;
using WelneLio.Audio;
using Assets.Scripts.Pages.Main.Header.HeaderResource;
using GeneratedCommon.Tasks;
using System.Reactive.Subjects;

namespace Belsavio.Common.Header
{
    [DataContextType(typeof(HeaderResourceContentModel))]
    public class HeaderResourceContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        #region SerializeField
        [SerializeField]
        Image _iconImage = null!;

        [SerializeField]
        Text _quantityText = null!;

        [SerializeField]
        Text _quantityUnitText = null!;

        #endregion

        /// <summary>
        /// Publishes the resource type of the bound model on each short click; HeaderResource
        /// subscribes to it through Selected.
        /// </summary>
        Subject<ResourceType> _Selected = new();

        Type IDataContextType.DataContextType
        {
            get => typeof(HeaderResourceContentModel);
        }

        public new HeaderResourceContentModel ViewModel
        {
            get => (HeaderResourceContentModel)DataContext;
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(
                dc =>
                {
                    // A null data context is ignored, so the previous texts and icon stay visible.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    // The click subscription is stored in DataContextDisposables and captures this
                    // model, so each emitted type is the type of the model bound when the
                    // subscription was made.
                    SetBindingThis(ViewModel);

                    SetCurrent(ViewModel?.Current);
                    SetUnit(ViewModel?.Unit);
                    SetStatus(ViewModel == null ? default : ViewModel.Status);
                    SetIconName(ViewModel?.IconName);
                }
            );

            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Current):
                        SetCurrent(ViewModel?.Current);
                        break;
                    case nameof(ViewModel.Unit):
                        SetUnit(ViewModel?.Unit);
                        break;
                    case nameof(ViewModel.Status):
                        SetStatus(ViewModel == null ? default : ViewModel.Status);
                        break;
                    case nameof(ViewModel.IconName):
                        SetIconName(ViewModel?.IconName);
                        break;
                    // These notifications cause no view update; Type is applied only when the data
                    // context itself is set.
                    case "RecoverableValue":
                        break;
                    case nameof(ViewModel.Type):
                        break;
                }
            }
            );

            // Applies a model that is already set when the entry starts, using the same steps as
            // the data context handler.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);

                SetCurrent(ViewModel?.Current);
                SetUnit(ViewModel?.Unit);
                SetStatus(ViewModel == null ? default : ViewModel.Status);
                SetIconName(ViewModel?.IconName);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        void SetBindingThis(HeaderResourceContentModel value)
        {
            // For example, a model whose Type is Wood renames the object to
            // "HeaderResourceTypeWood".
            Name = $"HeaderResourceType{value.Type}";

            DataContextDisposables.Add(this.ShortClick.Subscribe(_ =>
            {
                this.Play(SoundEffectNames.OkSmall);

                _Selected.OnNext(value.Type);
            }));

        }


        void SetCurrent(string value)
        {
            _quantityText.text = value;
        }

        void SetUnit(string? value)
        {
            _quantityUnitText.text = value;
            // The unit text is hidden when it is null or empty and shown otherwise.
            this._quantityUnitText.gameObject.SetActive(!string.IsNullOrEmpty(value));
        }

        void SetIconName(string? value)
        {
            // The icon load is started but not awaited; a null icon name is passed straight
            // through.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value).FireAndForget();
        }

        void SetStatus(HeaderResourceContentModel.ResourceStatus value)
        {
            // Negative maps to light red (255,120,120) and Overflow to light cyan (124,238,255).
            // Normal and any other value map to white. The color is applied to both the quantity
            // and unit texts.
            var color = ColorConstants.White;
            switch (value)
            {
                case HeaderResourceContentModel.ResourceStatus.Negative:
                    color = new Color32(255, 120, 120, 255);
                    break;
                case HeaderResourceContentModel.ResourceStatus.Overflow:
                    color = new Color32(124, 238, 255, 255);
                    break;
                case HeaderResourceContentModel.ResourceStatus.Normal:
                default:
                    color = ColorConstants.White;
                    break;
            }
            _quantityText.color = color;
            _quantityUnitText.color = color;
        }

        /// <summary>
        /// Emits a resource type each time the entry is short-clicked while a model is bound.
        /// </summary>
        public IObservable<ResourceType> Selected => _Selected;

    }
}
