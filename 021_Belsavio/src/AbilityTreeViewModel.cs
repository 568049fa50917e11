/*
 * Builds the data for one ability tree page. From a learning model and a tree id, it resolves the
 * tree and wraps each node as an and-node or normal content model. For research trees it also
 * picks a recommended node. TreeNodeCollection keeps the full node array and exposes only a
 * filtered array through a read-only IList. Filter replaces that array and raises a Reset so a
 * bound list view reloads.
 */
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using UnityEngine;

namespace Belsavio
{
	/// <summary>
	/// AbilityTreeViewModel
	/// </summary>
	public class AbilityTreeViewModel : DisposeOnDetachingBindableBase
    {
		/// <summary>
		/// Builds the AbilityLearningModel from the research model, job model and resources, then
		/// uses the main constructor.
		/// </summary>
		public AbilityTreeViewModel(ResearchModel model, JobModel jobModel, INotifyItemChanged<RecoverableValueSet> resources, int treeId)
            : this(new AbilityLearningModel(model, jobModel, resources), treeId) { }

        public AbilityTreeViewModel(AbilityLearningModel model, int treeId)
        {
            TreeType = model.IsResearch ? AbilityTreeType.Research : AbilityTreeType.Skill;

            var repository = model.Repository;
            Tree = repository.GetTree(treeId);
            Nodes = new TreeNodeCollection(ToContentModels(model, Tree.Nodes).ToArray());

            if (model.IsResearch)
            {
                // Candidates are non-and nodes below max grade; the one with the largest Layout.Y
                // wins, e.g. -50 beats -200, and on a tie the earlier node is kept because of >=.
                var candidateNodes = Nodes.ItemsSource.Where(x => !x.Node.IsAndNode && !x.Node.Info.IsMaxGrade);
                if (candidateNodes.Any())
                {
                    RecommendedNode = candidateNodes.Aggregate((a, b) => a.Node.Layout.Y >= b.Node.Layout.Y ? a : b);
                    Debug.Log(RecommendedNode.Node.Info.Master.Name + " " + RecommendedNode.Node.Layout);
                }
            }
        }

        public AbilityTreeType TreeType { get; private set; }
        
		public AbilityLearningTree Tree { get; private set; }

        public TreeNodeCollection Nodes { get; private set; }

        public AbilityTreeNodeContentModelBase RecommendedNode { get; private set; }

        /// <summary>
        /// Lazy sequence; the constructor's ToArray builds each content model exactly once.
        /// </summary>
        private IEnumerable<AbilityTreeNodeContentModelBase> ToContentModels(AbilityLearningModel model, IEnumerable<AbilityLearningNodeBase> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.IsAndNode)
                    yield return new AbilityTreeNodeAndContentModel(model, node);
                else
                    yield return new AbilityTreeNodeContentModel(model, node);
            }
        }

        public class TreeNodeCollection : IList, INotifyCollectionChanged
        {
            public TreeNodeCollection(AbilityTreeNodeContentModelBase[] itemsSource)
            {
                ItemsSource = itemsSource;
                // Starts empty, so Count is 0 until Filter is first called.
                _filterdList = new AbilityTreeNodeContentModelBase[0];
            }

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public AbilityTreeNodeContentModelBase[] ItemsSource;

            private AbilityTreeNodeContentModelBase[] _filterdList;
            public void Filter(float minY, float maxY)
            {
                // Always rebuilt from the full ItemsSource, never narrowed from the previous
                // result.
                _filterdList = ItemsSource.Where(x => IsInRange(x, minY, maxY)).ToArray();
                if (CollectionChanged != null)
                {
                    // For UX listview reusable item
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }

            /// <summary>
            /// Bounds are negated, so -MaxY is the top and -MinY the bottom. Example: MinY -300 and
            /// MaxY -160 span 160..300; window 100..250 gives 100 &lt;= 300 and 250 &gt;= 160, so
            /// the first test passes.
            /// </summary>
            private bool IsInRange(AbilityTreeNodeContentModelBase x, float minY, float maxY)
            {
                var box = x.Node.GetBoundingBox();
                return (minY <= -box.MinY && maxY >= -box.MaxY) // center
                    || (minY <= -box.MaxY && minY >= -box.MinY) // min
                    || (maxY >= -box.MinY && maxY <= -box.MaxY) // max
                    || (minY >= -box.MinY && maxY <= -box.MaxY); // out
            }

            #region IList interface

            /// <summary>
            /// Indexes the filtered array, not ItemsSource.
            /// </summary>
            public object this[int index] { get { return _filterdList[index]; } set { throw new System.NotImplementedException(); } }

            public bool IsFixedSize { get { return false; } }

            public bool IsReadOnly { get { return true; } }

            public int Count { get { return _filterdList.Length; } }

            public bool IsSynchronized { get { throw new System.NotImplementedException(); } }

            public object SyncRoot { get { throw new System.NotImplementedException(); } }

            public int Add(object value) { throw new System.NotImplementedException(); }

            public void Clear() { throw new System.NotImplementedException(); }

            /// <summary>
            /// A value that is not a node content model throws InvalidCastException.
            /// </summary>
            public bool Contains(object value) { return _filterdList.Contains((AbilityTreeNodeContentModelBase)value); }

            public void CopyTo(System.Array array, int index) { throw new System.NotImplementedException(); }

            /// <summary>
            /// Enumerates only the filtered nodes.
            /// </summary>
            public IEnumerator GetEnumerator() { return _filterdList.GetEnumerator(); }

            public int IndexOf(object value) { throw new System.NotImplementedException(); }

            public void Insert(int index, object value) { throw new System.NotImplementedException(); }

            public void Remove(object value) { throw new System.NotImplementedException(); }

            public void RemoveAt(int index) { throw new System.NotImplementedException(); }
            #endregion
        }
    }
}
