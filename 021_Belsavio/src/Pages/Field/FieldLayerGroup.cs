/*
 * Holds five RectTransform layers assigned in the Unity inspector and exposes each one through a
 * read-only getter. The backing fields start as null and stay null unless the scene or prefab
 * assigns them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	public class FieldLayerGroup : MonoBehaviour
	{
		[SerializeField]
		RectTransform _objectLayer = null;
		[SerializeField]
		RectTransform _traceImageLayer = null;
		[SerializeField]
		RectTransform _cellLayer = null;
		[SerializeField]
		RectTransform _overlayLayer = null;
		[SerializeField]
		RectTransform _cacheLayer = null;

		public RectTransform ObjectLayer
		{
			get
			{
				return this._objectLayer;
			}
		}
		public RectTransform TraceImageLayer
		{
			get
			{
				return this._traceImageLayer;
			}
		}
		public RectTransform CellLayer
		{
			get
			{
				return this._cellLayer;
			}
		}
		public RectTransform OverlayLayer
		{
			get
			{
				return this._overlayLayer;
			}
		}
		public RectTransform CacheLayer
		{
			get
			{
				return this._cacheLayer;
			}
		}

	}
}
