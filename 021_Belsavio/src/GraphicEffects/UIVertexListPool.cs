/*
 * Reuses UIVertex lists: Get pops a pooled list or creates and counts a new one, and Release
 * clears a list and pushes it back for a later Get.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavio.GraphicEffects
{
	internal static class UIVertexListPool
	{
		private static readonly Stack<List<UIVertex>> _stack = new Stack<List<UIVertex>> ();

		public static int CountAll { get; private set; }
		/// <summary>
		/// Lists created but not yet returned; for example, 5 created with 2 pooled gives 3.
		/// </summary>
		public static int CountActive{ get { return CountAll - CountInactive;} }
		public static int CountInactive{get{return _stack.Count;}}

		public static List<UIVertex> Get()
		{
			List<UIVertex> ret;

			if (_stack.Count == 0) {
				ret = new List<UIVertex> ();
				++CountAll;
			} else {
				ret = _stack.Pop ();
			}
			return ret;
		}

		public static void Release(List<UIVertex> element)
		{
			if (_stack.Count > 0 && ReferenceEquals (_stack.Peek (), element)) {
			}
			element.Clear ();
			_stack.Push (element);
		}
	}
}
