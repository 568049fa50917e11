/*
 * Spawns a particle effect at the pointer on any frame where a left mouse press or a first touch
 * begins, and destroys each spawned instance once its duration has passed.
 */
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.Unity;
using System;
using System.Reactive.Linq;
using UnityEngine;
using UniRx.Triggers;

namespace Belsavio
{
	public class TouchEffect : MonoBehaviour
	{
		[SerializeField]
		GameObject _effectPrefab;

		void Start()
		{
			this.UpdateAsObservable()
				.Where(_ => Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
				.Subscribe(_ => { CreateEffect(); });
		}

		void CreateEffect()
		{
			// Touches also take their position from Input.mousePosition, with a screen depth of 0.
			var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			var effect = _effectPrefab.Create<ParticleSystem>(this.gameObject);
			effect.transform.position = pos;
			// The delay is the system's duration, so a looping effect is still removed after one
			// cycle length.
			UnityEngine.Object.Destroy(effect.gameObject, effect.duration);
		}

	}
}
