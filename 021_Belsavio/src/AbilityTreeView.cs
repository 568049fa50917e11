/*
 * Shows one ability tree as a scrolling page. It titles the page by tree type, sizes the scroll
 * content to the tree's bounding box and hands the node collection to a list view. Scroll changes
 * are reduced to node-height steps, and each step filters the nodes to the visible vertical
 * window. If the model names a recommended node, the page scrolls toward it once. Clicking a node
 * opens an upgrade or detail dialog, and an Upgrade or PageBack result fires Closed.
 */
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.ComponentModel;
using Object = UnityEngine.Object;
using Belsavio.Pages;
using UniRx;
using System.Reactive.Subjects;
using Belsavio.Models;
using Belsavio.DataModels;
using I2.Loc;
using Belsavio.Dialog;
using GeneratedCommon;
using static System.Linq.Expressions.Expression;

namespace Belsavio
{
    /// <summary>
    /// AbilityTreeView
    /// </summary>
    [DataContextType(typeof(AbilityTreeViewModel))]
    public partial class AbilityTreeView : CommonView, IComposite, IDataContextType, IDialogUser
    {

        /// <summary>
        /// The _title text
        /// </summary>
        [SerializeField]
        private Text _titleText;
        /// <summary>
        /// The _scroll rect
        /// </summary>
        [SerializeField]
        private ScrollRect _scrollRect;
        /// <summary>
        /// The _content list view
        /// </summary>
        [SerializeField]
        private ListView _contentListView;

		
		/// <summary>
		/// Parent transform for connector lines; Awake publishes it in the data bag through
		/// LinesContainerHolder.
		/// </summary>
		[SerializeField]
		private Transform _linesContainer;

        /// <summary>
        /// The closed
        /// </summary>
        private readonly Subject<Null> _Closed = new Subject<Null>();

        Type IDataContextType.DataContextType
        {
            get { return typeof(AbilityTreeViewModel); }
        }

        protected override void AwakeInternal()
        {
            base.AwakeInternal();
            // The holder wraps the Transform so it can be stored and looked up in the data bag by
            // its own type.
            this.SetDataBagValue(new LinesContainerHolder(_linesContainer));
        }

        public class LinesContainerHolder
        {
            public LinesContainerHolder(Transform container)
            {
                Container = container;
            }

            public Transform Container { get; private set; }
        }

        /// <summary>
        /// Setter only: the collection becomes the list view's DataContext, and the list view then
        /// reads the collection's filtered items.
        /// </summary>
        [BindingProperty("Nodes")]
        public AbilityTreeViewModel.TreeNodeCollection Nodes { set { _contentListView.DataContext = value; } }

        /// <summary>
        /// Size of one node content; its height is the scroll step and the filter margin, and half
        /// of it is the content margin.
        /// </summary>
        private static readonly Vector2 _contentSize = new Vector2(120, 140);

        private void OnDataInitialized(AbilityTreeViewModel data)
        {
            if (data.TreeType == AbilityTreeType.Research)
            {
                _titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AbilityTreeView.ResearchFormat, data.Tree.Name);
            }
            else
            {
                _titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AbilityTreeView.SkillFormat, data.Tree.Name);
            }

            SetScrollRect(data);

            DataContextDisposables.Add(_contentListView.SubscribeResult<Belsavio.AbilityTreeNodeContentResult>(OnItemClickAsync));

            // The key turns the normalized y into a node-row index: y 0.5 with content height 2800
            // gives 1400 / 140 = 10, so the filter runs only when that index changes.
            DataContextDisposables.Add(_scrollRect.OnValueChangedAsObservable()
                .DistinctUntilChanged(x => (int)(x.y * _scrollRect.content.sizeDelta.y / _contentSize.y))
                .Subscribe(x => OnScrollChanged(x, data))
            );

            if (data.RecommendedNode != null)
            {
                // Worked example: content 2800 tall, viewport 1000, so maxScrollPosition is 1800;
                // with node Y -1500 and offset 420, focusPosition is 720 and anchorY is 0.4.
                // Clamp01 keeps the result between 0 and 1.
                var contentHeight = _scrollRect.GetComponent<RectTransform>().sizeDelta.y;
                var maxScrollPosition = _scrollRect.content.sizeDelta.y - contentHeight;
                var offset = _contentSize.y * 3; // add more offset (3 이미지 사이즈만큼 더 오프셋으로 줌)

                var focusPosition = maxScrollPosition + data.RecommendedNode.Node.Layout.Y + offset;
                var anchorY = Mathf.Clamp01(focusPosition / maxScrollPosition);
                _scrollRect.verticalNormalizedPosition = anchorY;
            }

        }

        /// <summary>
        /// Window runs from the content's anchored y minus one node height, which keeps partly
        /// scrolled-off nodes, to that y plus the viewport height.
        /// </summary>
        private void OnScrollChanged(Vector2 position, AbilityTreeViewModel data)
        {
            var anchoredPos = _scrollRect.content.anchoredPosition;
            var rectPos = anchoredPos.y - _contentSize.y;
            var descriptionRect = anchoredPos.y + _scrollRect.GetComponent<RectTransform>().sizeDelta.y;
            data.Nodes.Filter(rectPos, descriptionRect);
        }

        private void SetScrollRect(AbilityTreeViewModel data)
        {
            // Content margins are half a node on each side; research trees get 100 more at the
            // top.
            var box = data.Tree.GetBoundingBox();            
            var margin = new Vector2(_contentSize.x / 2, _contentSize.y / 2);
            var topMargin = data.TreeType == AbilityTreeType.Research ? margin.y + 100 : margin.y;
            var screenSize = CompositeExtensions.GetDataBagValue<IScreenSetting>(this).ScreenSize;

            var minX = box.MinX;
            var maxX = box.MaxX;
            var minY = box.MinY;

            // Despite the name, x holds the left offset and y the right offset. Example: minX
            // -500, screen width 1000 and margin 60 give a left offset of -60.
            var center = new Vector2(minX + screenSize.x / 2 - margin.x, maxX - screenSize.x / 2 + margin.x);
            var rect = _scrollRect.content.GetComponent<RectTransform>();

            // Bottom is placed below the lowest node by the margins; offsetMax.y of 0 keeps the
            // top edge fixed.
            rect.offsetMin = new Vector2(center.x, minY - margin.y - topMargin);
            rect.offsetMax = new Vector2(center.y, 0);
        }

        public IObservable<Null> Closed { get { return _Closed; } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public AbilityTreeViewModel ViewModel
        {
            get { return (AbilityTreeViewModel) DataContext; }
        }

        protected override void SetData(object source)
        {
            // this == null is Unity's check for a destroyed view; a source of another type throws
            // with its type name.
            if (source == null || this == null) return;
            var value = source as AbilityTreeViewModel;
            if (value == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.AbilityTreeViewModel");

            base.SetData(source);
            SetData(value);
        }
        /// <summary>
        /// Nodes is set before OnDataInitialized, so the list view already holds the collection
        /// when the scroll filter starts.
        /// </summary>
        private void SetData(AbilityTreeViewModel data)
        {
            Nodes = data.Nodes;
            OnDataInitialized(data);
}
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as AbilityTreeViewModel;
            if (data == null) return;

        }
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as AbilityTreeViewModel;
            if (data == null) return;

            // Only a replaced Nodes collection is forwarded; other property changes are ignored.
            if (e.PropertyName == "Nodes")
            {
                Nodes = data.Nodes;
                return;
            }
        }

        private async Task OnItemClickAsync(AbilityTreeNodeContentResult result)
        {
            // An Upgrade result opens the upgrade dialog; any other type opens the node detail
            // dialog. Both await a modal AbilityUpgradeDialogResult.
            var factory = this.GetDataBagValue<DialogModelFactory>();
            object dialogModel = result.Type == AbilityTreeNodeContentResult.ResultType.Upgrade
                ? (object)factory.CreateAbilityUpgrade(result.ViewModel)
                : factory.CreateAbilityNodeDetail(result.ViewModel);
            OnCloseableClosed(await this.GetDialogGroup().ShowModalResultDialogAsync<AbilityUpgradeDialogResult>(dialogModel));
        }

        private void OnCloseableClosed(AbilityUpgradeDialogResult resultType)
        {
            // Other dialog results leave the page open.
            if (resultType == AbilityUpgradeDialogResult.Upgrade || resultType == AbilityUpgradeDialogResult.PageBack)
                _Closed.OnNext(null);
        }
    }
}
