/*
 * View for an ability tree node that shows an icon and its connecting lines. SetData checks the
 * source type, applies position, lines and grayout, then moves the line list under a shared
 * container taken from the data bag and positions it to match the node. Later source property
 * changes reapply the matching bound property. Hiding the view clears the line list's data as well
 * as hiding it.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;

namespace Belsavio
{
    [DataContextType(typeof(AbilityTreeNodeAndContentModel))]
    public class AbilityTreeNodeAndContent : CommonView, IComposite
    {
        [SerializeField]
        private ListView _lineContentListView = null;

        [SerializeField]
        private Image _iconImage = null;

        #region Start/OnStart

        /// <summary>
        /// Anchors and pivot sit at the top centre, so the localPosition set from Position is
        /// measured from the parent's top middle.
        /// </summary>
        protected override void StartInternal()
        {
            var myRectTransform = GetComponent<RectTransform>();
            myRectTransform.anchorMin = new Vector2(0.5f, 1f);
            myRectTransform.anchorMax = new Vector2(0.5f, 1f);
            myRectTransform.pivot     = new Vector2(0.5f, 1f);
        }

        #endregion

        #region DataContext

        [BindingProperty("Position")]
        public Position Position
        {
            set => transform.localPosition = value.ToVector3();
        }

        [BindingProperty("Lines")]
        public AbilityTreeNodeLineContentModel[] Lines
        {
            set => _lineContentListView.DataContext = value;
        }

        /// <summary>
        /// Uses gray when grayed out and white otherwise. A duration of 0 applies the colour at
        /// once.
        /// </summary>
        [BindingProperty("IsGrayout")]
        public bool IsGrayout
        {
            set
            {
                var toColor = value ? UnityEngine.Color.gray : UnityEngine.Color.white;
                _iconImage.CrossFadeColor(toColor, 0f, true, true);
            }
        }

        /// <summary>
        /// Reparenting happens only once. After the first move the list's parent is no longer this
        /// transform, so later calls only reposition it. The list is placed at the node's own
        /// position so the lines stay lined up with the node even though they live in another
        /// container.
        /// </summary>
        private void OnDataInitialized(AbilityTreeNodeAndContentModel data)
        {
            // EachNode 内にあるLineは、大きさの違いに影響するので、idを取得して親をつけかえる
            if (_lineContentListView.transform.parent == transform)
            {
                var holder = this.GetDataBagValue<AbilityTreeView.LinesContainerHolder>();
                _lineContentListView.transform.SetParent(holder.Container);
            }

            // LineContentListView と ContentContentListView の位置関係を調整
            _lineContentListView.transform.localPosition = data.Position.ToVector3();
        }

        /// <summary>
        /// Hiding clears the line list's data before hiding it. Showing the view again does not
        /// restore the lines; they come back only when Lines is set again.
        /// </summary>
        public override bool IsVisible
        {
            get => base.IsVisible;
            set
            {
                base.IsVisible = value;
                if (!value) _lineContentListView.DataContext = null;

                _lineContentListView.IsVisible = value;
            }
        }

        #endregion

        public AbilityTreeNodeAndContentModel ViewModel => DataContext as AbilityTreeNodeAndContentModel;

        #region Data Accessors

        /// <summary>
        /// A null source, or a destroyed Unity object (this == null through Unity's overloaded
        /// equality), returns without change. Any other type throws InvalidCastException.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is AbilityTreeNodeAndContentModel data))
            {
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.{nameof(AbilityTreeNodeAndContentModel)}");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(AbilityTreeNodeAndContentModel data)
        {
            Position = data.Position;
            Lines = data.Lines;
            IsGrayout = data.IsGrayout;

            // ここまでで、Hierarchyのセットアップが終わっていることを想定しています
            OnDataInitialized(data);
        }
        #endregion

        #region IDataContext

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as AbilityTreeNodeAndContentModel;

            if (vm == null) return;
        }

        /// <summary>
        /// Matches property names as strings. A Position change here moves only the node; the line
        /// list keeps the position it was given in OnDataInitialized.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as AbilityTreeNodeAndContentModel;

            if (vm == null) return;

            if (e.PropertyName == "Position")    Position    = vm.Position;
            if (e.PropertyName == "Lines")       Lines       = vm.Lines;
            if (e.PropertyName == "IsGrayout")   IsGrayout   = vm.IsGrayout;
        }
        #endregion
    }
}
