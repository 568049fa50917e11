/*
 * Test page that paints field ground images and spawns a field boss model by numeric ID for
 * inspection. StartInternal caches the child images, sets the default ID, starts a coroutine that
 * moves the page under the background canvas, then binds. Binding resets the ground to grass,
 * creates a new boss pool and subscribes the toggles and buttons. Toggles change the world type
 * but keep the current ground, while ground buttons change the ground but keep the world type.
 * Activate replaces any shown boss and lists its animator parameter names; clicking a name sets
 * that trigger.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using JetBrains.Annotations;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.TestResources
{
    [DataContextType(typeof(TestResourcesFieldBossPageModel))]
    public class TestResourcesFieldBossPage : PageViewBase<MainScene>, IDataContextType, IAssetConsumer
    {
        private const string GrassGroundName = "t000_01";
        private const string SnowGroundName = "t144_01";

        [SerializeField] private Transform _fieldTransform;
        [SerializeField] private List<CommonToggle> _groundTypeToggles;
        [SerializeField] private List<CommonButton> _groundButtons;

        [SerializeField] private CommonButton _guideButton;
        [SerializeField] private GameObject _guideGroup;

        [SerializeField] private GameObject _pivot; //!< ボスの親オブジェクト
        [SerializeField] private ListView _triggerListView; //!< アニメーターのトリガー名
        [SerializeField] private GameObject _cache; //!< ボスのキャッシュ先
        [SerializeField] private InputField _idInputField; //!< ボスの生成
        [SerializeField] private CommonButton _activateButton; //!< ボスの生成
        [SerializeField] private CommonButton _deactivateButton; //!< ボスの破棄

        [SerializeField] private CommonButton _returnButton; //!< 戻るボタン

        /// <summary>
        /// The last ground choice; only SetFieldGround updates these two fields, so each control
        /// can change one and keep the other.
        /// </summary>
        private string _groundName = GrassGroundName;
        private Image[] _fieldImages;
        private WorldType _worldType;
        /// <summary>
        /// The key the current boss was loaded with, reused to release it back into the pool.
        /// </summary>
        private FieldCellBossImageInfo _prevImageID = FieldCellBossImageInfo.Invalid;
        private FieldCellBossPool _pool;
        /// <summary>
        /// Set by CreateTriggerButton once a boss loads, and cleared by Deactivate.
        /// </summary>
        private Animator _bossAnimator;
        private GameObject _currentInstance;

        Type IDataContextType.DataContextType => typeof(TestResourcesFieldBossPageModel);

        [CanBeNull]
        public TestResourcesFieldBossPageModel ViewModel => (TestResourcesFieldBossPageModel) DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
            });

            if (ViewModel == null)
            {
                return;
            }

            SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            // Default ID text, parsed with ParseInt on every activate click.
            _idInputField.text = "00001";
            // Includes inactive children. It must run before OnStart, since SetFieldGround returns
            // early while _fieldImages is null.
            _fieldImages = _fieldTransform.GetComponentsInChildren<Image>(true);
            StartCoroutine(MoveCanvas());
            OnStart();
        }

        private void SetBindingThis(TestResourcesFieldBossPageModel value)
        {
            // Every binding resets the ground to grass while keeping the current world type.
            SetFieldGround(GrassGroundName, _worldType);
            
            // A new pool replaces _pool on each binding, with instances parented under _cache.
            _pool = new FieldCellBossPool(this.GetAssetManager(), _cache.transform);

            // The toggle and button lists need at least two entries each. Where keeps only turn-on
            // events, so switching toggles acts once for the toggle that was turned on.
            Extensions仮.Add(DataContextDisposables,
                // 砂漠[草原]
                _groundTypeToggles[0].IsOnChanged.Where(isOn => isOn)
                                     .Subscribe(_ => SetFieldGround(_groundName, WorldType.Normal)),
                // 星晶界[雪原]
                _groundTypeToggles[1].IsOnChanged.Where(isOn => isOn)
                                     .Subscribe(_ => SetFieldGround(_groundName, WorldType.Extend)),
                // GroundA[草原]
                _groundButtons[0].Click.Subscribe(_ => SetFieldGround(GrassGroundName, _worldType)),
                // GroundB[雪原]
                _groundButtons[1].Click.Subscribe(_ => SetFieldGround(SnowGroundName, _worldType)),

                // 仕様案内
                _guideButton.Click.Subscribe(_ => _guideGroup.SetActive(!_guideGroup.activeSelf)),

                _activateButton.Click.Subscribe(_ => Activate(_pivot, _idInputField.ParseInt(), CancelOnDestroy)),
                _deactivateButton.Click.Subscribe(_ => Deactivate()),

                _triggerListView.ItemClicked.Subscribe((string x) =>
                {
                    // Clicks made before a boss has loaded, or after Deactivate, are ignored.
                    if (_bossAnimator != null)
                    {
                        _bossAnimator.SetTrigger(x);
                    }
                }));
        }

        private IEnumerator MoveCanvas()
        {
            // Waits one frame before searching by tag; if no object has that tag, the page keeps
            // its parent.
            yield return null;

            var canvas = GameObject.FindGameObjectWithTag("BackgroundCanvas");

            if (canvas != null)
            {
                // Assigning transform.parent keeps the page's world position under the new parent.
                transform.parent = canvas.transform;
            }
        }

        /// <summary>
        /// 生成
        /// </summary>
        private void Activate(GameObject parent, int imageID, CancellationToken ct)
        {
            // 既に生成済みなら破棄
            if (_currentInstance != null)
            {
                // The shown boss goes back to the pool before the new one is requested.
                Deactivate();
            }

            // Always keyed as World and Normal, whatever ground world type is selected.
            _prevImageID = new FieldCellBossImageInfo(imageID, FieldBossType.World, WorldType.Normal);
            _pool.GetContentAsync(_prevImageID, parent, ct)
                 .OnSuccess(x =>
                 {
                     // The instance is placed at its parent's origin, and its triggers are listed
                     // only once the load succeeds.
                     _currentInstance = x;
                     _currentInstance.transform.localPosition = Vector3.zero;

                     CreateTriggerButton(x);
                 })
                 .FireAndForget();
        }

        /// <summary>
        /// 破棄
        /// </summary>
        private void Deactivate()
        {
            if (_currentInstance == null)
            {
                return;
            }

            // Released under the same key it was fetched with, then both references are cleared.
            _pool.ReleaseContent(_prevImageID, _currentInstance);
            _currentInstance = null;
            _bossAnimator = null;
        }

        private void SetFieldGround(string name, WorldType type)
        {
            if (_fieldImages == null)
            {
                return;
            }

            _worldType = type;
            _groundName = name;

            foreach (var image in _fieldImages)
            {
                // Each image loads separately without being awaited, using CancelOnDestroy.
                image.SetFieldGroundAsync(this.GetAssetManager(), _groundName, CancelOnDestroy, _worldType).FireAndForget();
            }
        }

        private void CreateTriggerButton(GameObject obj)
        {
            // Every animator parameter name, of any type, becomes a list entry.
            _bossAnimator = obj.GetComponent<Animator>();

            var parameters = _bossAnimator.parameters;
            var data = parameters.Select(x => x.name).ToArray();

            _triggerListView.DataContext = data;
        }
        
        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first return button click.
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
