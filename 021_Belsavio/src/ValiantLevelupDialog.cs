/*
 * Plays the level-up presentation for the dialog's model and then closes the dialog. At start the
 * content is hidden. Binding to a non-null model, either right away or on a later data-context
 * change, starts the ShowLevelupIterator coroutine. That coroutine loads an intro effect and
 * places it, fills it with the valiant's image and name, and fades the content in. It then waits
 * for the intro, shows a localized level message followed by a one-second pause, and finally
 * closes with the held result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Data;
using TaskInteraction;
using Belsavio.ResourceModel;

namespace Belsavio
{
    [DataContextType(typeof(ValiantLevelupDialogModel))]
    public class ValiantLevelupDialog : ResultDialogBase<string>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Faded from 0 to 1 by the coroutine; StartInternal sets it to 0 so nothing shows before
        /// the fade.
        /// </summary>
        [SerializeField]
        CanvasGroup _contentCanvasGroup;
        /// <summary>
        /// The intro effect is parented here with its local transform kept.
        /// </summary>
        [SerializeField]
        GameObject _heroContainer;

        [SerializeField]
        Animator _levelupAnimator;
        [SerializeField]
        RawImage _levelupRawImage;

        Type IDataContextType.DataContextType { get { return typeof(ValiantLevelupDialogModel); } }

        public ValiantLevelupDialogModel ViewModel { get { return (ValiantLevelupDialogModel)DataContext; } }

        /// <summary>
        /// The subscription catches models set later, and the direct call binds one that is already
        /// present; each binding starts a new coroutine.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });
            if (ViewModel != null) SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            _contentCanvasGroup.alpha = 0;
            OnStart();
        }

        void SetBindingThis(ValiantLevelupDialogModel value)
        {
            TaskHelper.StartCoroutine(ShowLevelupIterator(value), null);
        }

        IEnumerator ShowLevelupIterator(ValiantLevelupDialogModel vm)
        {
            // An image id of 0 picks the unit effect; any other id picks the valiant effect.
            var introPath = vm.ConfirmDialogModel.ValiantImageId != 0
                ? VfxPaths.ValiantLevelup
                : VfxPaths.UnitLevelup;

            var levelupIntroTask = CacheAsync<GameObject>(introPath)
                .ContinueWith(t =>
                {
                    var introPrefab = t.Result;
                    var intro = Instantiate(introPrefab);
                    intro.name = introPrefab.name;
                    // Starts the image download for the id; only after it ends does the intro's
                    // child texture and text get set, and a missing component is skipped.
                    var cacheTask = StaticCache.DownloadAsync(vm.ConfirmDialogModel.ValiantImageId).CancelWith(this.CancelOnDestroy).ContinueWith(_ =>
                    {
                        var rawImageMet = intro.GetComponentInChildren<RawImageMetaDataComponent>();
                        if (rawImageMet != null)
                            rawImageMet.TextureId = vm.ConfirmDialogModel.ValiantImageId;

                        var textMet = intro.GetComponentInChildren<MetaDataTextComponent>();
                        if (textMet != null)
                            textMet.Message = vm.ConfirmDialogModel.ValiantName;
                    });


                    intro.transform.SetParent(_heroContainer.transform, false);
                    // The lifetime signal and a four-second timer each fire at most once; on each
                    // firing, an intro whose x scale is under 0.8 is mirrored by negating x, e.g.
                    // 0.5 becomes -0.5.
                    TaskNavigatable.ObserveOnLifetime(this).Select(x => true).Take(1)
                        .Merge(Observable.Timer(TimeSpan.FromSeconds(4)).Select(x => true).Take(1))
                        .Subscribe(f =>
                        {
                            if (intro.transform.localScale.x < 0.8f)
                            {
                                var s = intro.transform.localScale;
                                s.x *= -1;
                                intro.transform.localScale = s;
                            }
                        });
                    // Holds this continuation until the download step finishes, so the returned
                    // intro already carries its texture id and name.
                    cacheTask.Wait();
                    return intro;
                });

            // Fades the alpha from 0 to 1 over 0.3 seconds, ending early on destroy; this runs
            // while the intro may still be loading.
            yield return Tween.Tween(pos => _contentCanvasGroup.alpha = (float)pos, 0f, 1f, TimeSpan.FromSeconds(0.3f))
                .CancelWith(this.CancelOnDestroy)
                .ToTask();

            yield return StartCoroutine(TaskHelper.WrapYieldInstruction(levelupIntroTask));

            // The current level is the only format argument, filling {0} in the localized term.
            var param = new[] { vm.ConfirmDialogModel.CurrentLevel };
            // Delay hands Then a factory, so the one-second wait starts only when that factory is
            // called after the window step.
            var msgLevelupTask = ShowWindowAsync<string>("levelup:message", param, null, this.CancelOnDestroy).Then(Delay(TimeSpan.FromMilliseconds(1000)));
            yield return StartCoroutine(TaskHelper.WrapYieldInstruction(msgLevelupTask));
            yield return StartCoroutine(GenerateResultType<string>());
        }

        /// <summary>
        /// Tweens a value for the content's fade.
        /// </summary>
        WelneLio.Timeline.Tweener Tween { get; } = new WelneLio.Timeline.Tweener();

        /// <summary>
        /// The hero asset at path, loaded once through the asset manager and then kept by it.
        /// </summary>
        System.Threading.Tasks.Task<T> CacheAsync<T>(string path)
        {
            return this.GetAssetManager().Valiant.LoadAsync<T>(path);
        }

        /// <summary>
        /// Shows the message window whose term is key, formatted with param, on this dialog's group (under
        /// parent if given); completes with the result it closed with, when it is a T.
        /// </summary>
        async System.Threading.Tasks.Task<T> ShowWindowAsync<T>(string key, IEnumerable param, GameObject parent, System.Threading.CancellationToken ct)
        {
            // The term is looked up through I2 Localization; param must supply every placeholder
            // the term uses, or string.Format throws FormatException.
            var model = new CommonDialogModel(null, string.Format(I2.Loc.ScriptLocalization.Get(key), param.Cast<object>().ToArray()), CommonDialogMode.OkOnly, null, TextAlignment.Center);
            // Awaits twice: first until the window is shown, then until its Closed result arrives.
            var result = await (await Group.ShowAsync(model, ct, parent)).Closed;
            // A null result, or one of another type, gives default(T), e.g. null for string.
            return result is T value ? value : default(T);
        }

        /// <summary>
        /// Waits the time after the step it follows; ends early when this dialog is destroyed.
        /// </summary>
        Func<System.Threading.Tasks.Task> Delay(TimeSpan delay)
        {
            // The task is created only when the returned function runs, so the wait is counted
            // from that call; on destroy it ends as canceled.
            return () => System.Threading.Tasks.Task.Delay(delay, CancelOnDestroy);
        }

        /// <summary>
        /// Ends the sequence: the dialog closes with the result it holds, when it is a TResult.
        /// </summary>
        IEnumerator GenerateResultType<TResult>()
        {
            // Waits one frame before closing.
            yield return null;
            // A Result that is not a TResult closes the dialog with null.
            Close(Result is TResult ? Result : null);
        }
    }
}
