/*
 * Presents the detail of one chosen hero and reports whether the player confirmed it. Each binding
 * of a StartupHeroSelectionDetailModel creates a fresh completion source and cancellation source,
 * and wires the summon, return and external-close signals into Close. On the asynchronous context
 * change it loads the hero's name and text sprites and actor prefab, adds two coloured shadow
 * copies that slide in, then fades the panel in and plays the introduction voice. Close completes
 * the task handed out by AwaitReturn once, cancels pending work and, for a return, hides the panel
 * and destroys the loaded actor.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.Support.Unity;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Belsavio.Pages.Startup
{
    [DataContextType(typeof(StartupHeroSelectionDetailModel))]
    public class StartupHeroSelectionDetailView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        public StartupHeroSelectionDetailView()
        {
        }

        [SerializeField]
        private CanvasGroup _detailCanvasGroup;
        [SerializeField]
        private Animator _heroAnimator;
        [SerializeField]
        private GameObject _heroContainer;
        [SerializeField]
        private Image _heroNameImage;
        [SerializeField]
        private Image _heroTextImage;
        [SerializeField]
        private CommonButton _playVoiceButton;
        [SerializeField]
        private CommonButton _summonButton;
        [SerializeField]
        private CommonButton _returnButton;
        [SerializeField]
        private UnityEngine.Material _solidColorMaterial;
        /// <summary>
        /// Gives the shadow colour for each image id. Ids not listed fall back to opaque white in
        /// GetHeroColor.
        /// </summary>
        private static Dictionary<int, Color32> _heroColorTable = new Dictionary<int, Color32>()
        {
            { 10001, new Color32(46, 152, 179, 255) },
            { 10002, new Color32(145, 17, 17, 255) },
            { 10003, new Color32(255, 224, 79, 255)},
            { 10004, new Color32(40, 30, 64, 255) },
            { 10005, new Color32(138, 91, 24, 255) },
            { 10006, new Color32(5, 97, 79, 255) }
        };

        /// <summary>
        /// Completed by Close with true for summon and false for return. It is replaced on every
        /// binding, so AwaitReturn must be read after the new context is bound.
        /// </summary>
        private TaskCompletionSource<bool> _tcs;
        /// <summary>
        /// Cancelled by Close, so the one-shot summon and external-close listeners and any
        /// in-flight image loading stop once a result exists.
        /// </summary>
        private CancellationTokenSource _cts;

        Type IDataContextType.DataContextType
        {
            get { return typeof(StartupHeroSelectionDetailModel); }
        }

        public StartupHeroSelectionDetailModel ViewModel
        {
            get { return (StartupHeroSelectionDetailModel)DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Result":
                        break;
                    default:
                      break;
                }
            });

            if (ViewModel != null)
                SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            OnStart();

            _summonButton.Text.text = ScriptLocalization.TermDefinition_StartupHeroSelectionDetailView.Summon;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetBindingThis(StartupHeroSelectionDetailModel value)
        {
            _tcs = new TaskCompletionSource<bool>();
            _cts = CancelOnDestroy.ToCancellationTokenSourceOneWay();

            // The voice button is shown only when voice playback is allowed. Only then does it get
            // a label naming the CvName and a click handler.
            _playVoiceButton.gameObject.SetActive(value.IsVoicePlayable);
            if (value.IsVoicePlayable)
            {
                _playVoiceButton.Label = String.Format(ScriptLocalization.TermDefinition_StartupHeroSelectionDetailView.CharacterVoiceFormat, value.Result.Template.VoiceMaster.CvName);
                DataContextDisposables.Add(_playVoiceButton.Click.Subscribe(() => this.PlayIntroductionVoice(value.Result.Template)));
            }

            _summonButton.Sound = SoundEffectNames.Ok;
            // Only the first summon click counts. It closes with true unless the token was
            // cancelled first.
            _summonButton.Click.ToFirstTask(_cts.Token).OnSuccess(() => Close(true)).FireAndForget();

            DataContextDisposables.Add(_returnButton.Click.Subscribe(() => Close(false)));
            // The data bag supplies an observable keyed ExternallyClosed, and its first value
            // closes the panel as a return.
            var externallyClosed = this.GetDataBagValue<IObservable<Null>>("ExternallyClosed");
            externallyClosed.ToFirstTask(_cts.Token).OnSuccess(() => Close(false)).FireAndForget();

            // Runs after the context change, so the image is loaded before the Show animation.
            // Input is enabled only once the 0.2 s fade-in finishes.
            DataContextDisposables.Add(DataContextChangedAsync.Subscribe((sender, dataContext) =>
            {
                var vm = (StartupHeroSelectionDetailModel)dataContext;
                return SetHeroImageAsync(vm.Result.Template.ImageId, _cts.Token).OnSuccess(() =>
                {
                    _heroAnimator.SetTrigger("Show");
                    return _detailCanvasGroup.FadeAsync(1f, 0.2f, _cts.Token).OnSuccess(() =>
                    {
                        _detailCanvasGroup.blocksRaycasts = true;
                        this.PlayIntroductionVoice(value.Result.Template);
                    }, this);
                }, this);
            }));
        }

        /// <summary>
        /// Loads the sprites and the prefab in parallel. When both finish and the token is still
        /// live, it adds two shadows: the first in the hero colour at shadowPos * 12 = (-84, 84),
        /// the second at alpha 128 at shadowPos * 24 = (-168, 168). Both then slide to (-7, 7) over
        /// 0.8 s.
        /// </summary>
        private Task SetHeroImageAsync(int imageId, CancellationToken ct)
        {
            var shadowPos = new Vector2(-7f, 7f);

            var setTextTask = this.GetAssetManager().GetStartupHeroSelectionDetailSpritesAsync(imageId).OnSuccess(sprites =>
            {
                _heroNameImage.SetSprite(sprites, "Name");
                _heroTextImage.SetSprite(sprites, "Text");
            });
            var loadPrefabTask = _heroContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), imageId, ct);

            return Task.WhenAll(setTextTask, loadPrefabTask).OnSuccess(() =>
            {
                if (ct.IsCancellationRequested)
                    return;

                var prefab = loadPrefabTask.Result;
                var color = GetHeroColor(imageId);

                var rt1 = CreateHeroShadow(prefab, color, shadowPos * 12f);

                color.a = 128;
                // This fainter shadow is created second and also moved to first sibling, so it
                // ends up behind the first shadow.
                var rt2 = CreateHeroShadow(prefab, color, shadowPos * 24f);
                TweenShadow(rt1, shadowPos, ct);
                TweenShadow(rt2, shadowPos, ct);
            }, this);
        }

        private RectTransform CreateHeroShadow(GameObject prefab, Color32 color, Vector2 pos)
        {
            var material = new UnityEngine.Material(_solidColorMaterial);
            var prefabClone = prefab.Create(_heroContainer);
            foreach (var img in prefabClone.GetComponentsInChildren<Image>())
            {
                img.material = material;
                img.color = color;
            }

            var rt = prefabClone.GetComponent<RectTransform>();
            rt.anchoredPosition = pos;
            prefabClone.transform.SetAsFirstSibling();
            return rt;
        }

        private Color32 GetHeroColor(int imageId)
        {
            Color32 color;
            if (_heroColorTable.TryGetValue(imageId, out color))
                return color;

            return new Color32(255, 255, 255, 255);
        }

        private void TweenShadow(RectTransform rt, Vector2 pos, CancellationToken ct)
        {
            CubicEase easing;
            easing = new CubicEase { Mode = EasingMode.EaseInOut };
            rt.TweenAnchoredPositionAsync(0.8f, pos, easing).FireAndForget();
        }

        /// <summary>
        /// Because of the check on the task's state, repeated clicks or a late external close after
        /// a result change nothing.
        /// </summary>
        private void Close(bool isSelected)
        {
            if (_tcs.Task.IsCompleted)
                return;

            // Cancelling before setting the result stops the other pending close triggers and the
            // image-loading continuation.
            _cts.Cancel();
            _tcs.TrySetResult(isSelected);
            this.FadeOutVoice(1f);

            // On summon the actor stays on screen. On return, input is blocked and the Hide
            // animation plays. After a 0.1 s fade, every child of the hero container, actor and
            // shadows alike, is destroyed so the next binding starts empty.
            if (!isSelected)
            {
                _detailCanvasGroup.blocksRaycasts = false;
                _heroAnimator.SetTrigger("Hide");
                _detailCanvasGroup.FadeAsync(0f, 0.1f).OnSuccess(() =>
                {
                    foreach (Transform t in _heroContainer.transform)
                        Destroy(t.gameObject);
                }, this).FireAndForget();
            }
        }

        /// <summary>
        /// Returns the task of the current binding, which completes once with true for summon or
        /// false for return.
        /// </summary>
        public Task<bool> AwaitReturn()
        {
            return _tcs.Task;
        }
    }
}
