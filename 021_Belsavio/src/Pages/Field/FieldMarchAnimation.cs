#define TRANSITION_ANIMATION

namespace Belsavio.Pages.Field
{
	using WelneLio.Support;
	using System;
	using System.Collections;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using UnityEngine;
	using UnityEngine.UI;
	using GeneratedCommon.Tasks;
	using WelneLio.Support.Unity;
	using WelneLio;
	using Belsavio.ResourceModel;
	using SystemAsync;
	using Belsavio.DataModels;
	using Belsavio;
	using WelneLio.Audio;

	public class FieldMarchAnimation
	{
		private readonly GameObject _marchContainer;
		private readonly IAudioConsumer _parent;
		private readonly Text _userNameText;
		private readonly FieldMarchSoldierUpdateChecker _updateChecker;

		private Task<MarchAnimationCache> _cache;
		private CancellationTokenSource _cts;
		private FieldMarchAnimationPool _fieldMarchAnimationPool;

		public FieldMarchAnimation(GameObject marchContainer, IAudioConsumer parent, Text userNameText)
		{
			this._marchContainer = marchContainer;
			this._parent = parent;
			this._updateChecker = new FieldMarchSoldierUpdateChecker();
			this._userNameText = userNameText;
			this.SetActive(false);
		}

		public void SetFieldMarchAnimationPool(FieldMarchAnimationPool value)
		{
			this._fieldMarchAnimationPool = value;
		}

		public void Update(IMarchSoldier march)
		{
			if (!this._marchContainer.activeInHierarchy)
				return;

#if TRANSITION_ANIMATION
			if (march.IsInRange)
			{
				this.PlaySe(march);

				if (!this._updateChecker.Check(march))
					return;

				var task = GetOrCreate(march);
				if (task.IsCompleted)
				{
					if (task.Status == TaskStatus.RanToCompletion)
					{
						SetMarchAnimation(march, task.Result.Animator);
					}
				}
				else
				{
					task.OnSuccess(tAnim =>
					{
						SetMarchAnimation(march, tAnim.Animator);
					}, this._marchContainer).FireAndForget();
				}
			}
			else
			{
				Clear();
			}
#endif
		}

		public void Clear()
		{
			if (this._updateChecker.IsCleared)
				return;

			if (this._cts != null)
			{
				this._cts.Cancel();
			}
			this._updateChecker.Clear();

			SetActive(value: false);
		}

		private void SetActive(bool value)
		{
			var cache = GetCacheOrDefault();

			// アニメーション ---
			if (cache != null && cache.Animator.gameObject.activeSelf != value)
			{
				if (value == true)
				{
					cache.Animator.gameObject.SetActive(value);
				}
				else
				{
					_fieldMarchAnimationPool.ReleaseContent(cache.AnimationId, cache.Animator.gameObject);
					this._cache = null;
				}
			}

			// ユーザー名 ---
			if (this._userNameText != null && _userNameText.gameObject.activeSelf != value)
			{
				this._userNameText.gameObject.SetActive(value);
			}
		}

		private Task<MarchAnimationCache> GetOrCreate(IMarchSoldier march)
		{
			if (this._cts != null)
			{
				this._cts.Cancel();
			}

			var animationId = march.AnimationId;
			DeleteIfAnimationIdChanged(animationId);

			if (this._cache == null)
			{
				this._cts = new CancellationTokenSource();
				this._cache = LoadAsync(animationId, this._cts.Token);
			}

			return this._cache;
		}

		private void DeleteIfAnimationIdChanged(int animationId)
		{
			var cache = GetCacheOrDefault();
			if (cache == null)
			{
				this._cache = null;
				return;
			}

			if (cache.AnimationId != animationId)
			{
				_fieldMarchAnimationPool.ReleaseContent(cache.AnimationId, cache.Animator.gameObject);
				this._cache = null;
			}
		}

		private Task<MarchAnimationCache> LoadAsync(int animationId, CancellationToken ct)
		{
			if (this._marchContainer == null || !this._marchContainer.activeInHierarchy)
				return Task.FromException<MarchAnimationCache>(new TaskCanceledException());

			return _fieldMarchAnimationPool.GetContentAsync(animationId, this._marchContainer, ct)
				 .OnSuccess(obj =>
				 {
					 obj.transform.localPosition = Vector3.zero;
					 obj.transform.localScale = Vector3.one;
					 obj.transform.localRotation = Quaternion.identity;

					 obj.SetActive(false);
					 obj.SetActive(true);
					 return new MarchAnimationCache(animationId, obj.GetComponent<Animator>());
				 });
		}

		private MarchAnimationCache GetCacheOrDefault()
		{
			if (this._cache != null && this._cache.Status == TaskStatus.RanToCompletion)
			{
				return this._cache.Result;
			}

			return null;
		}

		private void SetMarchAnimation(IMarchSoldier march, Animator animator)
		{
			if (animator == null)
				return;

			this.SetActive(value: true);

			var angle = 180f - march.Direction.Degree;
			var direction = ToDirection(angle);

			var action = MarchActionType.March;
			if (march.ArrivalResult != null && march.Type == JobMarchStatusType.Staying)
			{
				switch (march.ArrivalResult.Discriminator)
				{
					case MarchArrivalResultType.AttackObjectToPlayer:
					case MarchArrivalResultType.AttackFieldBoss:
					case MarchArrivalResultType.AttackCity:
					default:
						break;
				}
				action = MarchActionType.Attack;
			}

			// 反転設定
			var rot = direction.IsFlip
				? Quaternion.AngleAxis(180.0f, Vector3.up)
				: Quaternion.AngleAxis(0.0f, Vector3.up);
			this._marchContainer.transform.localRotation = rot;

			// 色
			var images = animator.GetComponentsInChildren<Image>(true);
			var colorImages = images.Where(x => x.name.Contains("Color")).ToList();
			if (colorImages.Any())
			{
				var color = GetAnimationColor(march.Relationship, march.IsEnemy);
				foreach (var image in colorImages)
				{
					image.color = color;
				}
			}

			string key;
			switch (action)
			{
				default:
				case MarchActionType.March:
					switch (direction.Type)
					{
						default:
						case MarchVariationType.Up:
							key = "MarchUp";
							break;
						case MarchVariationType.Down:
							key = "MarchDown";
							break;
					}
					animator.ResetTrigger("Attack");
					break;
				case MarchActionType.Attack:
					key = "Attack";
					break;
			}
			animator.SetTrigger(key);
		}

		private void PlaySe(IMarchSoldier march)
		{
			if (march.Relationship == UserRelationship.Self
				|| march.IsEnemy
				|| march.MarchType == MarchType.CessationMarch)
			{
				if (march.ArrivalResult != null
					&& march.Type == JobMarchStatusType.Staying
					&& !march.IsDummy)
				{
					TaskHelper.StartCoroutine(
						PlaySeIterator(march),
						null
					).FireAndForget();
				}
			}
		}

		private IEnumerator PlaySeIterator(IMarchSoldier march)
		{
			var seName = SoundEffectNames.Attack1;
			switch (march.ArrivalResult.Discriminator)
			{
				case MarchArrivalResultType.AttackFieldBoss:
				case MarchArrivalResultType.AttackCity:
					seName = SoundEffectNames.Attack2;
					break;
				default:
				case MarchArrivalResultType.AttackObjectToPlayer:
				case MarchArrivalResultType.Battle:
				case MarchArrivalResultType.SiegeInterruption:
				case MarchArrivalResultType.SiegeOccupy:
				case MarchArrivalResultType.NoBattle:
					break;
			}
			yield return this._parent.Play(seName, mode: EnsembleMode.Overlap);
		}

		private static MarchDirection ToDirection(float angleDegree)
		{
			angleDegree = angleDegree % 360f;
			if (angleDegree < 0)
				angleDegree += 360f;

			MarchDirectionType dt = (MarchDirectionType)(int)(angleDegree / 90f);
			switch (dt)
			{
				case MarchDirectionType.NorthWest:
					return new MarchDirection(MarchVariationType.Up, false);

				case MarchDirectionType.SouthWest:
					return new MarchDirection(MarchVariationType.Down, false);

				case MarchDirectionType.SouthEast:
					return new MarchDirection(MarchVariationType.Down, true);

				default:
				case MarchDirectionType.NorthEast:
					return new MarchDirection(MarchVariationType.Up, true);
			}
		}

		private static Color32 GetAnimationColor(UserRelationship r, bool isEnemy)
		{
			switch (r)
			{
				case UserRelationship.Self:
					return new Color32(81, 183, 255, 255);

				case UserRelationship.Allied:
					return new Color32(70, 255, 64, 255);

				case UserRelationship.Other:
					if (isEnemy)
					{
						return new Color32(253, 111, 113, 255);
					}
					else
					{
						return new Color32(224, 224, 224, 255);
					}

				default:
					return new Color32(255, 255, 255, 255);
			}
		}

		private class MarchAnimationCache
		{
			public MarchAnimationCache(int animationId, Animator animator)
			{
				this.AnimationId = animationId;
				this.Animator = animator;
			}

			public int AnimationId { get; private set; }
			public Animator Animator { get; private set; }
		}
		private enum MarchActionType
		{
			March = 1,
			Attack = 2,
		}

		private enum MarchDirectionType
		{
			NorthWest,
			SouthWest,
			SouthEast,
			NorthEast
		}

		private enum MarchVariationType
		{
			Up = 1,
			Down = 2,
		}

		private struct MarchDirection
		{
			public MarchDirection(MarchVariationType type, bool isFlip)
			{
				this.Type = type;
				this.IsFlip = isFlip;
			}

			public MarchVariationType Type { get; private set; }
			public bool IsFlip { get; private set; }
		}
	}

	public class FieldMarchAnimationPool : ContentPool<int>
	{
		public FieldMarchAnimationPool(AssetManager assetManager, Transform cacheLayer)
			 : base(new AsyncFunc<int, Transform>((x, ct) => assetManager.GetFieldMarchGameObjectAsync(x).OnSuccess(o => o.transform)),
					cacheLayer)
		{
		}
	}
}
