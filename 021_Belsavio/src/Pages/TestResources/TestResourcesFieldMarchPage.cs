/*
 * Test page that shows field ground images and spawns a march prefab from the ID typed into the
 * input field. The prefab's animator parameters fill a list, and each click on the list plays that
 * parameter as a trigger, with an optional flip about the y axis. The last trigger and flip state
 * are kept and replayed on each newly loaded prefab. The ground name and world type are also kept,
 * so the toggles and ground buttons combine. StartInternal collects the field images before the
 * bindings run, because the ground setters do nothing while that array is null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using TaskNavigation;
using TaskNavigation.Behaviours;
using Belsavio.DataModels;
using Belsavio.Pages.TestResources;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.TestResources
{
	[DataContextType (typeof (TestResourcesFieldMarchPageModel))]
	public class TestResourcesFieldMarchPage : PageViewBase <MainScene>, IComposite, IDataContextType, IAssetConsumer
	{
		#region Serializable props.
		[SerializeField]
		Transform _fieldTransform = null;

		[SerializeField]
		List <CommonToggle> _groundTypeToggles = null;

		[SerializeField]
		List <CommonButton> _groundButtons = null;

		[SerializeField]
		CommonButton _guideButton = null;

		[SerializeField]
		GameObject _guideGroup = null;

		[SerializeField]
		GameObject _pivot = null;

		[SerializeField]
		CommonToggle _flipToggle = null;

		[SerializeField]
		ListView _triggerListView = null;

		[SerializeField]
		InputField _idInputField = null;

		[SerializeField]
		CommonButton _activateButton = null;

		[SerializeField]
		CommonButton _deactivateButton = null;

		[SerializeField]
		CommonButton _returnButton = null;
		#endregion

		#region Properties.
		/// <summary>
		/// Collected in StartInternal, including inactive children. While this is null, both
		/// SetFieldGround overloads return at once.
		/// </summary>
		Image[] _fieldImages = null;

		WorldType _worldType = WorldType.Normal;

		string _groundName = GrassGroundName;

		/// <summary>
		/// The last trigger asked for, starting with "MarchDown", is replayed when a new prefab
		/// finishes loading.
		/// </summary>
		string _triggerType = MarchTriggerType.MarchDown.ToString ();

		bool _isFlip = false;

		/// <summary>
		/// This is null until a prefab loads and again after Deactivate. While it is null,
		/// SetTrigger only records the trigger and flip state.
		/// </summary>
		Animator _marchAnimator;
		GameObject _currentInstance;

		Type IDataContextType.DataContextType => typeof (TestResourcesFieldMarchPageModel);

		public TestResourcesFieldMarchPageModel ViewModel => (TestResourcesFieldMarchPageModel)DataContext;
		#endregion

		#region Const.
		private const string GrassGroundName = "t000_01";
		private const string SnowGroundName = "t144_01";

		private enum MarchTriggerType
		{
			MarchUp = 0,
			MarchDown = 1,
			Attack = 2,
		}
		#endregion

		#region Life cycling.
		void OnStart ()
        {
			// Bindings are rebuilt whenever the data context changes. The check after this covers
			// a context that was already set before subscribing.
			DataContextChanged.Subscribe (dc => {
				if (ViewModel == null)
					return;
				SetBindingThis (ViewModel);
			});
			if (ViewModel != null)
				SetBindingThis (ViewModel);
		}

		protected override void StartInternal ()
		{
			_idInputField.text = "10001";
			_fieldImages = _fieldTransform.GetComponentsInChildren <Image> (true);
			// The coroutine waits one frame before reparenting, so it finishes after OnStart has
			// run.
			StartCoroutine (MoveCanvas ());
			OnStart ();
		}

		void SetBindingThis (TestResourcesFieldMarchPageModel value)
		{
			// The single-argument overload shows grass without touching _groundName or _worldType.
			SetFieldGround (GrassGroundName);

			// All subscriptions go into DataContextDisposables. The world-type toggles react only
			// when switched on and keep the current ground name, while the ground buttons keep the
			// current world type; for example, the snow button with the second toggle on calls
			// SetFieldGround(SnowGroundName, WorldType.Extend).
			DataContextDisposables.Add (
				_flipToggle.IsOnChanged.Subscribe (x => {
					SetTrigger (_triggerType, x);
				}),
				// FieldGroundButtons.
				_groundTypeToggles [0].IsOnChanged
					.Where (isOn => isOn)
					.Subscribe (_ => SetFieldGround (_groundName, WorldType.Normal)),

				_groundTypeToggles [1].IsOnChanged
					.Where (isOn => isOn)
					.Subscribe (_ => SetFieldGround (_groundName, WorldType.Extend)),

				_groundButtons [0].Click.Subscribe (_ => SetFieldGround (GrassGroundName, _worldType)),
				_groundButtons [1].Click.Subscribe (_ => SetFieldGround (SnowGroundName, _worldType)),
				_guideButton.Click.Subscribe (_ => _guideGroup.SetActive (!_guideGroup.activeSelf)),
				_activateButton.Click.Subscribe (_ => Activate (_pivot, _idInputField.ParseInt (), CancelOnDestroy)),
				_deactivateButton.Click.Subscribe (_ => Deactivate ()),
				_triggerListView.ItemClicked.Subscribe<string> (x => SetTrigger (x, _isFlip)));
		}
		#endregion

		#region Scene manage.
		/// <summary>
		/// Destroys any existing instance first, then loads the prefab under the parent. The
		/// success handler sets up the new instance and its trigger list.
		/// </summary>
		void Activate (GameObject parent, int imageID, CancellationToken ct)
        {
			if (_currentInstance != null)
				Deactivate ();
			ImageExtensions.CreateFieldMarchPrefabAsync (parent, this.GetAssetManager (), imageID, ct)
				.OnSuccess (x => {
					_currentInstance = x;
					// Switching the object off and on runs its components' disable and enable
					// callbacks again.
					_currentInstance.SetActive (false);
					_currentInstance.SetActive (true);
					_currentInstance.transform.localPosition = Vector3.zero;
					CreateTriggerButton (x);
					// The new animator is given the trigger and flip that were stored before the
					// load.
					SetTrigger (_triggerType.ToString (), _isFlip);
				});
		}


		void Deactivate ()
		{
			Destroy (_currentInstance);
			_currentInstance = null;
			// Clearing the animator stops later SetTrigger calls from touching a destroyed object.
			_marchAnimator = null;
		}

		/// <summary>
		/// Unlike the single-argument overload, this one stores the name and world type, so the
		/// next toggle or button builds on them.
		/// </summary>
		void SetFieldGround (string name, WorldType type)
		{
			if (_fieldImages == null)
				return;
			_worldType = type;
			_groundName = name;
			// Each image loads on its own and is not awaited. Cancellation is tied to the page's
			// destruction.
			foreach (var image in _fieldImages)
				ImageExtensions.SetFieldGroundAsync (image, this.GetAssetManager (), _groundName, CancelOnDestroy, _worldType)
					.FireAndForget ();
		}

		void CreateTriggerButton (GameObject obj)
        {
			_marchAnimator = obj.GetComponent <Animator> ();
			var defs = _marchAnimator.parameters;
			// The list is filled with the names of every animator parameter of any type, and each
			// name is later passed to SetTrigger.
			var dataSource = defs.Select (x => x.name).ToArray ();
			_triggerListView.DataContext = dataSource;
		}

		void SetTrigger (string type, bool isFlip)
        {
			_triggerType = type;
			_isFlip = isFlip;
			if (_marchAnimator == null)
				return;
			// Rebind resets the animator before the trigger is set.
			_marchAnimator.Rebind ();
			_marchAnimator.SetTrigger (type);
			var euler = _pivot.transform.localEulerAngles;
			// Flipping sets only the y rotation, to 180 or 0 degrees, and leaves x and z as they
			// were.
			euler.y = isFlip ? 180 : 0;
			_pivot.transform.localEulerAngles = euler;
        }
		#endregion

		IEnumerator MoveCanvas ()
		{
			yield return null;
			// 背景移動.
			var canvas = GameObject.FindGameObjectWithTag ("BackgroundCanvas");
			// If no object has the tag, the page stays under its current parent.
			if (canvas != null)
				transform.parent = canvas.transform;
		}

		/// <summary>
		/// Leaves the stored ground name and world type as they are, and passes no world type.
		/// </summary>
		void SetFieldGround (string name)
		{
			if (_fieldImages == null)
				return;
			foreach (var image in _fieldImages)
				ImageExtensions.SetFieldGroundAsync (image, this.GetAssetManager (), name, CancelOnDestroy)
					.FireAndForget ();
		}

		/// <summary>
		/// This gives callers a task tied to the return button's first click; ct is passed through
		/// to it.
		/// </summary>
		public Task AwaitReturn (CancellationToken ct)
			=> _returnButton.Click.ToFirstTask (ct);
	}
} // Belsavio.Pages.TestResources
