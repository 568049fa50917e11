/*
 * Gathers the shared data for the resource test pages from the game model: the masters, the BGM,
 * SE and voice resource lists, the drama list, and sorted image IDs parsed from resource URLs.
 * Each factory method builds a new page model around this same group. The file also holds a
 * component whose context-menu commands set or offset the sorting layer and order of all child
 * renderers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using GeneratedCommon;

namespace Belsavio.Pages.TestResources
{
	// テストページ全体モデル.
	public class TestResourcesGroupModel
	{
		public TestResourcesGroupModel (GameModel game)
		{
			Masters = game.Masters;
			BgmResourceInfos = game.Login.ResourceModel.GetBgmResourceInfos ();
			SeResourceInfos = game.Login.ResourceModel.GetSeResourceInfos ();
			VoiceResourceInfos = game.Login.ResourceModel.GetVoiceResourceInfos ();

			// The list is a copy, so the insert does not change the master collection. Drama 999
			// is added at the front while also staying in its original place; for example, with
			// IDs [1, 999, 2] the list becomes [999, 1, 999, 2].
			var dramas = game.Masters.Dramas.ToList ();
			var test = dramas.Where (x => x.Id == 999).FirstOrDefault ();
			if (test != null)
				dramas.Insert (0, test);
			Dramas = dramas;

			DramaActorImageIds = GetImageIds (game.Login.ResourceModel.ResourceInfos, _dramaActorPathPattern);
			DramaAnimationImageIds = GetImageIds (game.Login.ResourceModel.ResourceInfos, _dramaImagePathPattern);
		}

		/// <summary>
		/// For example, "drama~actor~12.unity3d" yields image ID 12. A URL that does not match is
		/// left out.
		/// </summary>
		static Regex _dramaActorPathPattern = new Regex (@"drama~actor~(?<imageId>\d+)\.unity3d");
		static Regex _dramaImagePathPattern = new Regex (@"drama~image~(?<imageId>\d+)\.unity3d");

		#region Properties.
		internal int[] DramaActorImageIds { get; private set; }
		internal int[] DramaAnimationImageIds { get; private set; }
		public RewardPlanType ThumbnailType { get; internal set; }
		public MasterRepository Masters { get; private set; }
		public IEnumerable<IResourceInfo> BgmResourceInfos { get; private set; }
		public IEnumerable<IResourceInfo> SeResourceInfos { get; private set; }
        public IEnumerable<IResourceInfo> VoiceResourceInfos { get; private set; }
		internal IEnumerable<DramaMaster> Dramas { get; private set; }
		#endregion

		#region IDataContextType.
		public TestResourcesPageModel GetTestResources ()
		{
			return new TestResourcesPageModel (this);
		}
		#endregion

        #region ViewModels.
        public TestResourcesDramaPageModel GetTestResourcesDrama ()
        {
            return new TestResourcesDramaPageModel (this);
        }

        public TestResourcesDramaAssetPageModel GetTestResourcesDramaAsset ()
        {
            return new TestResourcesDramaAssetPageModel (this);
        }

        public TestResourcesFieldBossPageModel GetTestResourcesFieldBoss ()
        {
            return new TestResourcesFieldBossPageModel (this);
        }

        public TestResourcesThumbnailPageModel GetTestResourcesThumbnail ()
        {
            return new TestResourcesThumbnailPageModel (this);
        }
		
		public TestResourcesFieldMarchPageModel GetTestResourcesFieldMarch()
		{
			return new TestResourcesFieldMarchPageModel(this);
		}
        #endregion

        /// <summary>
        /// The IDs sort as numbers, so 7 comes before 12, and duplicates are kept.
        /// </summary>
        int[] GetImageIds (IEnumerable <IResourceInfo> infos, Regex pattern)
		{
			return (from x in infos
				select pattern.Match (x.Url)
				into match
				where match.Success
				select int.Parse (match.Groups ["imageId"].Value)
				into id
				orderby id
				select id).ToArray ();
		}
	}
} // Belsavio.Pages.TestResources

/// <summary>
/// Marker attribute placed on _layerName; it declares no members of its own.
/// </summary>
internal class TestResourcesSortingLayerAttribute : PropertyAttribute {}

public class TestResourcesSortingLayer : MonoBehaviour
{
	[SerializeField]
	int _orderInLayer = 0;

	[TestResourcesSortingLayer]
	[SerializeField]
	string _layerName = "Background";

	[ContextMenu ("Set Orders")]
	public void SetOrders ()
	{
		// Inactive children are included. Every renderer gets the same layer and the same absolute
		// order.
		var renderers = GetComponentsInChildren <Renderer> (true);
		foreach (var renderer in renderers)
		{
			renderer.sortingLayerName = _layerName;
			renderer.sortingOrder = _orderInLayer;
		}
	}

	[ContextMenu ("Add Orders")]
	public void AddOrders ()
	{
		var renderers = GetComponentsInChildren <Renderer> (true);
		foreach (var renderer in renderers)
		{
			renderer.sortingLayerName = _layerName;
			// The order is added, not assigned, so each run shifts it again; for example, an order
			// of 3 with _orderInLayer 2 becomes 5, then 7.
			renderer.sortingOrder += _orderInLayer;
		}
	}
}
