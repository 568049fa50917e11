/*
 * A slot view that shows either an enhancer's thumbnail and name, or an empty group with a
 * localized message when the model carries no enhancer. It uses the same start pattern as the
 * ability row: it subscribes to context changes, then binds any model that is already present. The
 * page model builds two of these slots, one for the base enhancer and one for the combine result.
 */
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    [DataContextType(typeof(SmithyCombineEnhancerContentModel))]
    public class SmithyCombineEnhancerContent : CommonView, IDataContextType
    {
        #region Views

        [SerializeField]
        private ContentControl _thumbnailContent;

        [SerializeField]
        private GameObject _emptyGroup;

        [SerializeField]
        private Text _emptyText;

        [SerializeField]
        private Text _nameText;

        #endregion

        #region IDataContextType Members

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCombineEnhancerContentModel); }
        }

        #endregion

        public SmithyCombineEnhancerContentModel ViewModel
        {
            get
            {
                return (SmithyCombineEnhancerContentModel)DataContext;
            }
        }

        /// <summary>
        /// The subscription is registered before the existing model is bound, so a context set
        /// either before or after start gets displayed. A null context is ignored and leaves the
        /// previous state on screen.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(
                dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetBindingThis(ViewModel);
                });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(SmithyCombineEnhancerContentModel value)
        {
            var enhancer = value.Enhancer;

            // The page model passes a null enhancer for the result slot when combining is not
            // possible, so this case shows the empty group instead of a thumbnail.
            var isEmpty = (enhancer == null);

            _thumbnailContent.gameObject.SetActive(!isEmpty);
            _emptyGroup.SetActive(isEmpty);

            if (!isEmpty)
            {
                var mode = value.IsBaseItem ? DataModels.QuantityDisplayMode.Quantity : DataModels.QuantityDisplayMode.Quantity;
                // Each bind creates a new thumbnail model and assigns it as the child control's
                // context, replacing the previous one.
                _thumbnailContent.DataContext = new Common.Thumbnail.EnhancerThumbnailContentModel(enhancer, mode);
                _nameText.text = enhancer.Name;
            }
            else
            {
                // The empty slot's message comes from a localization term.
                _emptyText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineEnhancerContent.CannotEnhanceFurther;
            }
        }
    }
}
