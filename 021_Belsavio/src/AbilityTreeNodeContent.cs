/*
 * Clickable node view for an ability tree that builds on the base view showing icon, grade, rarity
 * and resource state. It adds a name, a tree type, lines and a button. Setting data applies these
 * values, names the button after the node id, subscribes the click and moves the line list into
 * the shared container. A click stores a result, Upgrade for research trees or Detail for valiant
 * trees, and then emits this view, so listeners read Result afterward. Source property changes
 * reapply the matching bound property.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio
{
    [DataContextType(typeof(AbilityTreeNodeContentModel))]
    public class AbilityTreeNodeContent : AbilityTreeNodeContentBase, IViewResult<AbilityTreeNodeContentResult>
    {
        #region UI Components

        [SerializeField]
        private Text _nameText = null;

        [SerializeField]
        private ListView _lineContentListView = null;

        [SerializeField]
        private CommonButton _nodeButton = null;

        #endregion

        #region Start/OnStart

        /// <summary>
        /// Anchors at the top centre so that Position is measured from the parent's top middle.
        /// </summary>
        protected override void StartInternal()
        {
            var myRectTransform = GetComponent<RectTransform>();
            myRectTransform.anchorMin = new Vector2(0.5f, 1f);
            myRectTransform.anchorMax = new Vector2(0.5f, 1f);
            myRectTransform.pivot     = new Vector2(0.5f, 1f);
        }

        /// <summary>
        /// The button is named from the class name plus the node id; for node 12 this gives
        /// "AbilityTreeNodeContent12". The click subscription lives in DataContextDisposables, so
        /// it belongs to the current data context.
        /// </summary>
        private void OnDataInitialized(AbilityTreeNodeContentModel data)
        {
            _nodeButton.Name = $"{nameof(AbilityTreeNodeContent)}{data.NodeId}";

            //ボタンが押されたら、ツリーの種類に応じて結果を通知する
            DataContextDisposables.Add(_nodeButton.Click.Subscribe(_ =>
			{
				// TreeType is read at click time. Any type other than Research or Valiant stores
				// no result and emits nothing.
				if (TreeType == AbilityTreeType.Research)
				{
					ShowResearchUpgradeDialog();
				}
				else if (TreeType == AbilityTreeType.Valiant)
				{
					ShowNodeDetailDialog();
				}
			}));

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
        /// Hiding clears the line list's data, so showing the view again needs Lines to be set
        /// again.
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

        [BindingProperty("Position")]
        public Position Position
        {
            set => transform.localPosition = value.ToVector3();
        }

        /// <summary>
        /// The only property with a getter. The click handler reads it, so a later change alters
        /// what a click does.
        /// </summary>
        [BindingProperty("TreeType")]
        public AbilityTreeType TreeType
        {
            get;
            set;
        }

        [BindingProperty("Name")]
        public string Name
        {
            set => _nameText.text = value;
        }

        [BindingProperty("Lines")]
        public AbilityTreeNodeLineContentModel[] Lines
        {
            set => _lineContentListView.DataContext = value;
        }

        [BindingProperty("IsGrayout")]
        public bool IsGrayout
        {
            set => SetColor(value);
        }

        /// <summary>
        /// Grayout swaps the button's whole colour block instead of tinting an image.
        /// </summary>
        private void SetColor(bool isGrayout)
        {
            _nodeButton.UIButton.colors = isGrayout ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        /// <summary>
        /// Result is assigned before the event fires, so handlers that read Result during the event
        /// see this click.
        /// </summary>
        private void ShowResearchUpgradeDialog()
        {
            _result = new AbilityTreeNodeContentResult {Type = AbilityTreeNodeContentResult.ResultType.Upgrade, ViewModel = ViewModel};
            _Click.OnNext(this);
        }

        private void ShowNodeDetailDialog()
        {
            _result = new AbilityTreeNodeContentResult {Type = AbilityTreeNodeContentResult.ResultType.Detail, ViewModel = ViewModel};
            _Click.OnNext(this);
        }

		#region Data Accessors

		/// <summary>
		/// Holds the outcome of the latest click. It is null before the first click and is not
		/// cleared when the data changes.
		/// </summary>
		private AbilityTreeNodeContentResult _result;

        public AbilityTreeNodeContentResult Result
        {
            get => _result;
        }

        public AbilityTreeNodeContentModel ViewModel => DataContext as AbilityTreeNodeContentModel;

        /// <summary>
        /// base.SetData runs the base view's override, which checks the type again and applies
        /// icon, grade, rarity and resource state. The private overload then applies this view's
        /// own properties.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is AbilityTreeNodeContentModel data))
            {
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.{nameof(AbilityTreeNodeContentModel)}");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(AbilityTreeNodeContentModel data)
        {
            Position = data.Position;
            TreeType = data.TreeType;
            Name = data.Name;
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

            var vm = DataContext as AbilityTreeNodeContentModel;

            if (vm == null) return;
        }

        /// <summary>
        /// The base call handles the base view's properties; this override adds the ones declared
        /// here.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as AbilityTreeNodeContentModel;

            if (vm == null) return;

            if (e.PropertyName == "Position")            Position            = vm.Position;
            if (e.PropertyName == "TreeType")            TreeType            = vm.TreeType;
            if (e.PropertyName == "Name")                Name                = vm.Name;
            if (e.PropertyName == "Lines")               Lines               = vm.Lines;
            if (e.PropertyName == "IsGrayout")           IsGrayout           = vm.IsGrayout;
        }
        #endregion
    }
}
