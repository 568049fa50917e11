/*
 * Shakes GameObjects by attaching a temporary component that jitters each transform's local
 * position around where it started. ShakeAsync configures the component and returns a task. On its
 * first Update the component records the start time and position, then on every refreshRate-th
 * frame it moves the target by a shrinking offset with an alternating sign. Finish restores the
 * start position, completes the task and removes the component. It runs when the time is up, when
 * the token is cancelled, or when a new shake starts on the same object.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Common.Drama
{
	/// <summary>
	/// エフェクト：横揺れ。
	/// </summary>
	public class EffectShake : MonoBehaviour
	{
		/// <summary>
		/// 揺れの方向。
		/// </summary>
		public enum Direction
		{
			/// <summary>
			/// 横揺れ。
			/// </summary>
			Horizontal,

			/// <summary>
			/// 縦揺れ。
			/// </summary>
			Vertical,

			/// <summary>
			/// 縦揺れ横揺れ。
			/// </summary>
			HorizontalAndVertical,
		}

		/// <summary>
		/// 揺れのスタイル。
		/// </summary>
		public enum Style
		{
			/// <summary>
			/// ゆっくり始まる。
			/// </summary>
			EaseIn,

			/// <summary>
			/// ゆっくり終わる。
			/// </summary>
			EaseOut,

			/// <summary>
			/// ゆっくり始めてゆっくり終える。
			/// </summary>
			EaseInOut,

			/// <summary>
			/// 一様に変化する。
			/// </summary>
			Liner,
		}

		private float _duration;

		private float _strength;

		private Direction _direction;

		private Style _style;

		private int _refreshRate;

		private bool _started;

		private bool _finished;

		private TaskCompletionSource<object> _tcs;

		private float _startTime;

		private float _finishTime;

		private Vector3 _startPosition;

		/// <summary>
		/// Frames counted since the shake started. It is reset to 0 on the first Update, so that
		/// frame already moves.
		/// </summary>
		private int _ict;

		private bool _invertX;

		private bool _invertY;

		/// <summary>
		/// 画面を揺らして、タスクが終了するまで待つ。
		/// </summary>
		/// <param name="targets">揺らす対象。</param>
		/// <param name="duration">揺れ続ける時間。</param>
		/// <param name="strength">揺れの強さ。</param>
		/// <param name="refreshRate">何フレーム間隔で位置を更新するか。1が最も細かい。</param>
		/// <param name="direction">揺れの向き。</param>
		/// <param name="style">変化のペース。</param>
		/// <param name="ct">このタスクをキャンセルするトークン。</param>
		public static Task ShakeAsync(GameObject[] targets, float duration, float strength, int refreshRate, Direction direction, Style style, CancellationToken ct)
		{
			var tasks = new System.Collections.Generic.List<Task>();
			foreach (var target in targets)
			{
				tasks.Add(ShakeAsync(target, duration, strength, refreshRate, direction, style, ct));
			}
			// The combined task completes once every target's shake has finished.
			return Task.WhenAll(tasks);
		}

		/// <summary>
		/// 画面を揺らして、タスクが終了するまで待つ。
		/// </summary>
		/// <param name="target">揺らす対象。</param>
		/// <param name="duration">揺れ続ける時間。</param>
		/// <param name="strength">揺れの強さ。</param>
		/// <param name="refreshRate">何フレーム間隔で位置を更新するか。1が最も細かい。</param>
		/// <param name="direction">揺れの向き。</param>
		/// <param name="style">変化のペース。</param>
		/// <param name="ct">このタスクをキャンセルするトークン。</param>
		public static Task ShakeAsync(GameObject target, float duration, float strength, int refreshRate, Direction direction, Style style, CancellationToken ct)
		{
			// Finishing an older shake first restores its start position, so the new shake records
			// the resting position instead of a displaced one.
			var shake = target.GetComponent<EffectShake>();
			if (shake != null)
			{
				shake.Finish();
			}

			shake = target.AddComponent<EffectShake>();
			shake._duration = duration;
			shake._strength = strength;
			// Values of 0 or less become 1, which also keeps the modulo in Update from dividing by
			// zero.
			shake._refreshRate = refreshRate <= 0 ? 1 : refreshRate;
			shake._direction = direction;
			shake._style = style;
			shake._started = false;
			shake._finished = false;
			shake._tcs = new TaskCompletionSource<object>();

			// If ct is already cancelled, Register runs Finish at once, before any Update. The
			// position is left untouched and the task completes immediately.
			if (ct != CancellationToken.None)
				ct.Register(() => shake.Finish());

			return shake._tcs.Task;
		}

		private void Update()
		{
			if (_finished)
				return;

			// Unscaled time keeps the shake at the same pace when Time.timeScale changes or is 0.
			var now = Time.unscaledTime;
			_ict++;

			if (!_started)
			{
				_started = true;
				_startTime = now;
				_finishTime = now + _duration;
				_startPosition = this.transform.localPosition;
				_ict = 0;
			}

			if (now > _finishTime)
			{
				this.Finish();
				return;
			}

			if (_ict % _refreshRate != 0)
				return;

			var progress = (now - _startTime) / (_finishTime - _startTime);
			var easedProgress = 0f;

			switch (_style)
			{
				case Style.EaseIn:
					{
						easedProgress =
							Mathf.Sin(Mathf.PI / 180 * (-90 + (90 * progress))) + 1
						;
						break;
					}
				// EaseOut computes sin(90°·p). At p = 0.5 that is about 0.707, so with strength 16
				// the offset is about 4.7, against 8 for Liner and about 11.3 for EaseIn.
				case Style.EaseOut:
					{
						easedProgress =
							Mathf.Sin(Mathf.PI / 180 * (90 * progress))
						;
						break;
					}
				case Style.EaseInOut:
					{
						easedProgress =
							(Mathf.Sin(Mathf.PI / 180 * (-90 + (180 * progress))) + 1) * .5f
						;
						break;
					}
				case Style.Liner:
					{
						easedProgress = progress;
						break;
					}
			}

			// 時間が経つにつれて揺れが小さくなる。
			var offset = _strength * (1f - easedProgress);
			// Each step starts again from the start position, so offsets never add up.
			var newPosition = _startPosition;

			switch (_direction)
			{
				case Direction.Vertical:
					{
						newPosition.y += _invertY ? offset : -offset;
						_invertY = !_invertY;
						break;
					}
				case Direction.Horizontal:
					{
						newPosition.x += _invertX ? offset : -offset;
						_invertX = !_invertX;
						break;
					}
				case Direction.HorizontalAndVertical:
					{
						// Bit 0 of the random number selects a horizontal move and bit 1 a
						// vertical one. A skipped horizontal move forces the vertical one, so each
						// step moves at least one axis.
						var random = UnityEngine.Random.Range(0, 100);
						var isProcessed = false;
						if ((random & 0b1) == 0)
						{
							newPosition.x += _invertX ? offset : -offset;
							_invertX = !_invertX;
							isProcessed = true;
						}
						if ((random & 0b10) == 0 || !isProcessed)
						{
							newPosition.y += _invertY ? offset : -offset;
							_invertY = !_invertY;
						}
						break;
					}
			}
			this.transform.localPosition = newPosition;
		}

		private void Finish()
		{
			// The guard sets the task result only once, and only a started shake has a position to
			// restore.
			if (!_finished)
			{
				if (_started)
					this.transform.localPosition = _startPosition;
				if (_tcs != null)
				{
					_tcs.SetResult(null);
				}
			}
			_finished = true;
			Component.Destroy(this);
		}
	}
}
