/*
 * Displays one research tree as an item in a circular menu: a button, name, completed-node count
 * and icon drawn from a ResearchContentModel data context. OnStart is called from StartInternal
 * after the base start. It pushes the model's values into the widgets when the data context
 * changes, when the source raises a property change with a matching name, and once right away if a
 * model is already set. Clicks on the inner button are re-published through the base element's
 * click stream with this element as the value, so the surrounding menu sees which item was
 * pressed.
 */
using WelneLio;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Research
{
    [DataContextType(typeof(ResearchContentModel))]
    public class ResearchContent : CircleMenuLayoutElement, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
    {
        [SerializeField] private CommonButton _contentButton;
        [SerializeField] private Text _nameText;
        [SerializeField] private Image _iconImage;
        [SerializeField] private Text _countText;

        Type IDataContextType.DataContextType { get { return typeof(ResearchContentModel); } }

        public ResearchContentModel ViewModel { get { return (ResearchContentModel)DataContext; } }

        /// <summary>
        /// Both subscriptions are made before the immediate apply. A model assigned later therefore
        /// still reaches the widgets, and a model that is already present is shown without waiting
        /// for a change event.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;

                this.SetBindingThis(ViewModel);
                this.SetTreeName(ViewModel == null ? null : ViewModel.TreeName);
                this.SetCount(ViewModel == null ? 0 : ViewModel.Count);
                this.SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                this.SetIsUnlocked(ViewModel == null ? false : ViewModel.IsUnlocked);
                this.SetRequiredAcademyGrade(ViewModel == null ? 0 : ViewModel.RequiredAcademyGrade);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Property names are matched as plain strings, so if a model property is renamed
                // without updating its case here, that widget stops refreshing.
                switch (value.EventArgs.PropertyName)
                {
                    case "Tree":
                        break;
                    case "TreeName":
                        this.SetTreeName(ViewModel == null ? null : ViewModel.TreeName);
                        break;
                    case "Name":
                        break;
                    case "Count":
                        this.SetCount(ViewModel == null ? 0 : ViewModel.Count);
                        break;
                    case "ImageId":
                        this.SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                        break;
                    case "IsUnlocked":
                        this.SetIsUnlocked(ViewModel == null ? false : ViewModel.IsUnlocked);
                        break;
                    case "RequiredAcademyGrade":
                        this.SetRequiredAcademyGrade(ViewModel == null ? 0 : ViewModel.RequiredAcademyGrade);
                        break;
                }
            });
            if (this.ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                this.SetTreeName(ViewModel == null ? null : ViewModel.TreeName);
                this.SetCount(ViewModel == null ? 0 : ViewModel.Count);
                this.SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                this.SetIsUnlocked(ViewModel == null ? false : ViewModel.IsUnlocked);
                this.SetRequiredAcademyGrade(ViewModel == null ? 0 : ViewModel.RequiredAcademyGrade);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _contentButton.Click.Subscribe(_ => base._Click.OnNext(this));
        }

        void SetBindingThis(ResearchContentModel value)
        {
            // The button name is built from the tree id, e.g. TreeId 4 gives "ResearchContent4",
            // the same text ResearchContentModel stores in Name; this dereferences value.Tree, so
            // a model with no tree throws here.
            _contentButton.Name = "ResearchContent" + value.Tree.TreeId;
        }

        void SetTreeName(String value)
        {
            _nameText.text = value;
        }


        void SetCount(Int32 value)
        {
            _countText.text = value.ToString();
        }

        void SetImageId(Int32 value)
        {
            // The icon is requested by image id through an async helper, using the asset manager
            // this element resolves with GetAssetManager.
            _iconImage.SetResearchTreeIconAsync(this.GetAssetManager(), value);
        }

        void SetIsUnlocked(Boolean value)
        {
        }

        void SetRequiredAcademyGrade(Int32 value)
        {
        }
    }
}
