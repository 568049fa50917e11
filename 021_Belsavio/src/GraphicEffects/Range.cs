using System.Collections.Generic;
using UnityEngine;

namespace Belsavio.GraphicEffects
{
	/// <summary>
	/// UIVertex の位置の範囲。位置を範囲内の割合 (左端・下端が 0、右端・上端が 1) に直す。
	/// </summary>
	public struct Range
	{
		readonly float _minX;
		readonly float _maxX;
		readonly float _minY;
		readonly float _maxY;

		public Range(List<UIVertex> verts)
		{
			_minX = _minY = float.MaxValue;
			_maxX = _maxY = float.MinValue;
			foreach (var v in verts) {
				_minX = Mathf.Min(_minX, v.position.x);
				_maxX = Mathf.Max(_maxX, v.position.x);
				_minY = Mathf.Min(_minY, v.position.y);
				_maxY = Mathf.Max(_maxY, v.position.y);
			}
		}

		public float GetWidthRate(float x)
		{
			return GetRate(x, _minX, _maxX);
		}

		public float GetHeightRate(float y)
		{
			return GetRate(y, _minY, _maxY);
		}

		static float GetRate(float value, float min, float max)
		{
			// A flat range has no length: every vertex is taken as the start.
			return max > min ? (value - min) / (max - min) : 0f;
		}
	}
}
