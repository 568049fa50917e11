/*
 * Unity view for one grade row in an ability node's detail list. It shows the grade number over a
 * striped background and the grade's abilities as text. While the row is the current grade, it
 * also holds a highlight effect instance. Data arrives through SetData when a context is assigned,
 * which checks the type and pushes all three binding properties. SourcePropertyChanged re-pushes
 * whichever named property changed. The binding properties are write-only setters that update the
 * controls directly.
 */
using System;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls.BindingTarget;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio
{
    /// <summary> AbilityNodeDetailGradeContent </summary>
    [DataContextType(typeof(AbilityNodeDetailGradeContentModel))]
    public class AbilityNodeDetailGradeContent
         : CommonView
         , IDataContextType
    {
        Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityNodeDetailGradeContentModel); }
        }

        #region properties

        /// <summary>現在の等級かどうか</summary>
        [BindingProperty("IsCurrentGrade")]
        public bool IsCurrentGrade
        {
            // The highlight is created lazily, and only when none exists, so repeated true values
            // keep the same instance.
            set
            {
                if (value)
                {
                    if (_highlight == null)
                    {
                        _highlight = _highlightPrefab.Create(_highlightParent);
                    }
                }
                else
                {
                    if (_highlight != null)
                    {
                        // The field is not cleared. Unity's overloaded null check on destroyed
                        // objects is what lets a later true create a fresh instance.
                        Destroy(_highlight);
                    }
                }
            }
        }

        /// <summary>等級</summary>
        [BindingProperty("Grade")]
        public int Grade
        {
            set
            {
                _gradeText.text = value.ToString();
                var color = _backgroundImage.color;
                // Odd grades get alpha 0.5 and even grades alpha 0; for example, grade 3 is tinted
                // and grade 4 is transparent. This is the opposite parity from AbilityContent's
                // index striping.
                color.a = value % 2 == 0 ? 0 : 0.5f;
                _backgroundImage.color = color;
            }
        }

        /// <summary>能力</summary>
        [BindingProperty("Abilities")]
        public AbilityDisplay[] Abilities
        {
            // Each ability is formatted on its own line; value must not be null, or Select throws.
            set { _abilityText.text = string.Join("\n", value.Select(x => x.Format()).ToArray()); }
        }

        #endregion

        /// <summary>ViewModel</summary>
        public new AbilityNodeDetailGradeContentModel ViewModel
        {
            get { return (AbilityNodeDetailGradeContentModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Unity's overloaded equality makes this == null true for a destroyed component, so
            // data sent to a destroyed view is ignored.
            if (source == null || this == null)
            {
                return;
            }

            var viewModel = source as AbilityNodeDetailGradeContentModel;
            if (viewModel == null)
            {
                // A wrong model type throws before base.SetData runs.
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.AbilityNodeDetailGradeContentModel");
            }

            base.SetData(source);
            // The static type AbilityNodeDetailGradeContentModel selects the private overload, not
            // this override, so there is no recursion.
            SetData(viewModel);
        }

        private void SetData(AbilityNodeDetailGradeContentModel data)
        {
            IsCurrentGrade = data.IsCurrentGrade;
            Grade = data.Grade;
            Abilities = data.Abilities;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as AbilityNodeDetailGradeContentModel;
            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as AbilityNodeDetailGradeContentModel;
            if (viewModel == null)
            {
                return;
            }

            // Names are matched as strings and must equal the ones the model raises; UpdateGrade
            // raises "IsCurrentGrade" and "Grade".
            if (e.PropertyName == "IsCurrentGrade")
            {
                IsCurrentGrade = viewModel.IsCurrentGrade;
            }
            if (e.PropertyName == "Grade")
            {
                Grade = viewModel.Grade;
            }
            if (e.PropertyName == "Abilities")
            {
                Abilities = viewModel.Abilities;
            }
        }

        /// <summary>等級の文章</summary>
        [SerializeField]
        private Text _gradeText;

        /// <summary>能力の文章</summary>
        [SerializeField]
        private Text _abilityText;

        /// <summary>背景</summary>
        [SerializeField]
        private Image _backgroundImage;

        /// <summary>エフェクトの入る隙間</summary>
        [SerializeField]
        private GameObject _highlightParent;

        /// <summary>エフェクト</summary>
        [SerializeField]
        private GameObject _highlightPrefab;

        /// <summary>インスタンス化されたPrefab</summary>
        private GameObject _highlight;
    }
}
