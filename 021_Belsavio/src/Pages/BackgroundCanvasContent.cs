/*
 * Moves a view under a background canvas and back again, tracks this in IsMoved, and announces
 * each move through Moved and Reverted. In OneWay mode, moving back only clears data contexts and
 * hides the object, so it stays under the background canvas. TwoWay mode returns it to its
 * previous parent. AwaitMoveAsync completes at once if the view has already moved, and otherwise
 * waits for the next move.
 */
using GeneratedCommon.Tasks;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages {
	public class BackgroundCanvasContent : CommonView, IComposite {

		[SerializeField] Transform _backgroundCanvas;
		Transform _originalParent;

		Subject<Null> _moved = new Subject<Null>();
		Subject<Null> _reverted = new Subject<Null>();

		[SerializeField] MoveMode _moveBackMode = MoveMode.TwoWay;

		public Transform BackgroundCanvas {
			get { return _backgroundCanvas; }
			set { _backgroundCanvas = value; }
		}

		public IObservable<Null> Moved { get { return _moved; } }
		public IObservable<Null> Reverted { get { return _reverted; } }

		public bool IsMoved { get; private set; }

		protected override void StartInternal() {
			base.StartInternal();
			gameObject.SetLayerRecursively(LayerMask.NameToLayer("Background"));
		}

		public void MoveToBackground() {
			// Taken on every move. If the object already sits under the background canvas, as
			// OneWay leaves it, this is the canvas itself and the object is only reactivated.
			_originalParent = transform.parent;
			if (transform.parent == BackgroundCanvas.transform) {
				transform.gameObject.SetActive(true);
			} else {
				transform.SetParent(BackgroundCanvas.transform);
			}
			IsMoved = true;
			_moved.OnNext(null);
		}

		public void MoveBackFromBackground() {
			switch (_moveBackMode) {
			case MoveMode.OneWay:
				transform.gameObject.ClearDataContextRecursive();
				transform.gameObject.SetActive(false);
				break;
			case MoveMode.TwoWay:
				// A null original parent puts the object at the scene root.
				transform.SetParent(_originalParent != null ? _originalParent.transform : null);
				break;
			}
			IsMoved = false;
			_reverted.OnNext(null);
		}

		public enum MoveMode {
			OneWay,
			TwoWay,
		}
	}

	public static class BackgroundCanvasContentExtensions {
		public static Task AwaitMoveAsync(this BackgroundCanvasContent canvasContent, CancellationToken ct) {
			return canvasContent.IsMoved ? Task.CompletedTask : canvasContent.Moved.ToFirstTask(ct);
		}
	}
}
