/*
 * Draws one row of an enhancer's ability list: the formatted grade, a nested list of the abilities
 * at that grade, and a background that alternates by row index. Values come from the view model
 * along three paths: when the data context changes, when the "Grade", "AbilityContentModels" or
 * "Index" property changes, and once at start if a view model is already set. Each property has
 * its own setter, so a change to one property redraws only its part of the row.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryDetailAbilityListContentModel))]
    public class GalleryDetailAbilityListContent : CommonView, IDataContextType
    {
        [SerializeField]
        Image _backgroundImage;

        [SerializeField]
        Text _gradeText;

        [SerializeField]
        ListView _abilityListView;

        Type IDataContextType.DataContextType
        {
            get { return typeof(GalleryDetailAbilityListContentModel); }
        }

        public GalleryDetailAbilityListContentModel ViewModel { get { return (GalleryDetailAbilityListContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetGrade(ViewModel == null ? default(int) : ViewModel.Grade);
                SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
                SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Grade":
                        SetGrade(ViewModel == null ? default(int) : ViewModel.Grade);
                        break;

                    case "AbilityContentModels":
                        SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
                        break;

                    case "Index":
                        SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetGrade(ViewModel == null ? default(int) : ViewModel.Grade);
                SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
                SetIndex(ViewModel == null ? default(int) : ViewModel.Index);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        void SetGrade(int value)
        {
            _gradeText.text = value.FormatGrade();
        }

        void SetAbilityContentModels(AbilityContentModel[] value)
        {
            // The nested list view takes the array itself as its data context. A null array is
            // passed on unchanged.
            _abilityListView.DataContext = value;
        }

        /// <summary>
        /// Gives striped rows: even indexes get alpha 0.5 and odd indexes get alpha 0, so rows 0
        /// and 2 are half transparent and row 1 is clear. The RGB channels keep their current
        /// values. A row with no background image assigned is left alone.
        /// </summary>
        void SetIndex(int value)
        {
            if (_backgroundImage == null)
            {
                return;
            }

            var color = _backgroundImage.color;
            // A negative odd index such as -1 gives a remainder of -1, not 0, so it takes the odd
            // branch.
            if (value % 2 == 0)
            {
                color.a = 0.5f;
            }
            else
            {
                color.a = 0;
            }

            _backgroundImage.color = color;
        }
    }
}
