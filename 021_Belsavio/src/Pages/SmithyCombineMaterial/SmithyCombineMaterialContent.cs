/*
 * Shows one material slot in the combine screen: either a material's thumbnail, name and grade,
 * or, when the model carries no material, an empty group with a localized text. The view binds
 * itself in StartInternal and rebinds each time its DataContext changes.
 * SmithyCombineMaterialContentModel supplies the material and whether it is the base item, which
 * decides if the thumbnail shows a quantity.
 */
using System;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using Belsavio.Common.Thumbnail;


namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialContentModel
    {
        /// <summary>
        /// A null material is allowed and makes the view show its empty state instead of a
        /// thumbnail.
        /// </summary>
        public SmithyCombineMaterialContentModel(DataModels.Material material, bool isBaseItem)
        {
            Material = material;
            IsBaseItem = isBaseItem;
        }

        public DataModels.Material Material { get; private set; }
        public bool IsBaseItem { get; private set; }
    }

    [DataContextType(typeof(SmithyCombineMaterialContentModel))]
    public class SmithyCombineMaterialContent : CommonView, IDataContextType
    {
        [SerializeField]
        private ContentControl _thumbnailContent = null;

        [SerializeField]
        private GameObject _emptyGroup = null;

        [SerializeField]
        private Text _emptyText = null;

        [SerializeField]
        private Text _nameText = null;

        [SerializeField]
        private Text _gradeText = null;

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCombineMaterialContentModel); }
        }

        public SmithyCombineMaterialContentModel ViewModel
        {
            get { return (SmithyCombineMaterialContentModel)DataContext; }
        }

        private void OnStart()
        {         
            // Rebinds on later DataContext changes; a change to null is ignored, so the previous
            // content stays on screen.
            this.DataContextChanged.Subscribe(dc =>
            {
                if ((ViewModel == null))  return;
                SetBindingThis(ViewModel);
            });

            // Covers a DataContext assigned before Start ran, since the subscription above only
            // sees later changes.
            if ((ViewModel != null))
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(SmithyCombineMaterialContentModel value)
        {
            var material = value.Material;
            var isEmptyMaterial = material == null;

            // The thumbnail and the empty group are toggled as opposites, so exactly one of them
            // is visible.
            _thumbnailContent.gameObject.SetActive(isEmptyMaterial == false);
            _emptyGroup.SetActive(isEmptyMaterial);

            if (isEmptyMaterial == false)
            {
                // The base item's thumbnail hides its quantity; every other material shows it.
                var displayMode = value.IsBaseItem ?
                       QuantityDisplayMode.Hidden : QuantityDisplayMode.Quantity;
                _thumbnailContent.DataContext = new MaterialThumbnailContentModel(material, displayMode);                      

                _nameText.text = material.Name;
                // The grade is formatted first and then placed into the localized grade pattern.
                _gradeText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialContent.GradeFormat,
                                                               material.DisplayGrade.FormatGrade());
            }
            else
            {
                _emptyText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCombineMaterialContent.CannotEnhanceFurther;
            }
        }
    }
}
