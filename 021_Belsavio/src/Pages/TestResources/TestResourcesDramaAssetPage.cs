/*
 * Test page that lists drama and audio resources from its view model in seven list views and plays
 * whichever item is clicked. On start, and again on each data context change, it wires click
 * handlers and pushes every model array into its list. A property change event for a single array
 * refreshes only the matching list. Clicking a drama item runs each drama of its master in turn
 * through a coroutine behind a grayout, and clicking an audio item plays or stops BGM, SE or
 * voice. AwaitReturn completes on the first return button click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using JetBrains.Annotations;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Reactive.Linq;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UnityEngine;

namespace Belsavio.Pages.TestResources
{
    [DataContextType(typeof(TestResourcesDramaAssetPageModel))]
    public class TestResourcesDramaAssetPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// These four drama lists share one merged click stream in SetBindingThis, so their items
        /// must be TestResourcesDramaContentModel.
        /// </summary>
        [SerializeField] private ListView _heroActorListView;
        [SerializeField] private ListView _npcActorListView;
        [SerializeField] private ListView _textureImageListView;
        [SerializeField] private ListView _effectImageListView;

        /// <summary>
        /// BGM and SE share one play-or-stop handler; the voice list has its own, which uses the
        /// voice calls.
        /// </summary>
        [SerializeField] private ListView _bgmListView;
        [SerializeField] private ListView _seListView;
        [SerializeField] private ListView _voiceListView;

        /// <summary>
        /// The text is read only when the submit button is clicked, then handed to the model's
        /// SetVoiceCharacterPath.
        /// </summary>
        [SerializeField] private OcInputField _voiceCharacterPathInputField;
        [SerializeField] private CommonButton _voiceCharacterPathSubmitButton;

        /// <summary>
        /// Faded toward 1 when a drama starts and back to 0 once all its dramas have finished.
        /// </summary>
        [SerializeField] private CanvasGroup _grayoutCanvasGroup;

        [SerializeField] private CommonButton _returnButton; //!< 戻るボタン

        Type IDataContextType.DataContextType => typeof(TestResourcesDramaAssetPageModel);

        /// <summary>
        /// A direct cast: a null DataContext yields null, while a DataContext of another type
        /// throws InvalidCastException.
        /// </summary>
        [CanBeNull]
        public TestResourcesDramaAssetPageModel ViewModel => (TestResourcesDramaAssetPageModel) DataContext;

        private void OnStart()
        {
            // Subscribed before the initial check so that later context changes repeat the same
            // setup as the block below.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // Each call adds a new set of subscriptions to DataContextDisposables, and the
                // submit handler captures this model.
                SetBindingThis(ViewModel);
                SetHeroActorDramas(ViewModel?.HeroActorDramas);
                SetNpcActorDramas(ViewModel?.NpcActorDramas);
                SetTextureImageDramas(ViewModel?.TextureImageDramas);
                SetEffectImageDramas(ViewModel?.EffectImageDramas);
                SetBgmContentModels(ViewModel?.BgmContentModels);
                SetSeContentModels(ViewModel?.SeContentModels);
                SetVoiceContentModels(ViewModel?.VoiceContentModels);
            });

            // Only the list whose property changed is reassigned; any other property name falls
            // through the switch with no effect.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(TestResourcesDramaAssetPageModel.HeroActorDramas):
                        SetHeroActorDramas(ViewModel?.HeroActorDramas);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.NpcActorDramas):
                        SetNpcActorDramas(ViewModel?.NpcActorDramas);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.TextureImageDramas):
                        SetTextureImageDramas(ViewModel?.TextureImageDramas);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.EffectImageDramas):
                        SetEffectImageDramas(ViewModel?.EffectImageDramas);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.BgmContentModels):
                        SetBgmContentModels(ViewModel?.BgmContentModels);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.SeContentModels):
                        SetSeContentModels(ViewModel?.SeContentModels);
                        break;
                    case nameof(TestResourcesDramaAssetPageModel.VoiceContentModels):
                        SetVoiceContentModels(ViewModel?.VoiceContentModels);
                        break;
                }
            });

            // Applies a data context that is already present at start, with the same steps as the
            // change handler.
            if (ViewModel == null)
            {
                return;
            }

            SetBindingThis(ViewModel);
            SetHeroActorDramas(ViewModel?.HeroActorDramas);
            SetNpcActorDramas(ViewModel?.NpcActorDramas);
            SetTextureImageDramas(ViewModel?.TextureImageDramas);
            SetEffectImageDramas(ViewModel?.EffectImageDramas);
            SetBgmContentModels(ViewModel?.BgmContentModels);
            SetSeContentModels(ViewModel?.SeContentModels);
            SetVoiceContentModels(ViewModel?.VoiceContentModels);
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetBindingThis(TestResourcesDramaAssetPageModel value)
        {
            // Clicks on any of the four drama lists start ShowDramaAsync for the item's Master
            // without awaiting it.
            DataContextDisposables.Add(
                Observable.Merge(_heroActorListView.ItemClicked,
                                 _npcActorListView.ItemClicked,
                                 _textureImageListView.ItemClicked,
                                 _effectImageListView.ItemClicked)
                    .Subscribe((TestResourcesDramaContentModel m) => ShowDramaAsync(m.Master).FireAndForget()));

            DataContextDisposables.Add(
                Observable.Merge(_bgmListView.ItemClicked,
                                 _seListView.ItemClicked)
                    .Subscribe((TestResourcesAudioContentModel d) =>
                    {
                        // An item without ResourceInfo acts as a stop entry for its own audio
                        // category.
                        if (d.ResourceInfo == null)
                        {
                            this.Stop(d.AudioCategory);
                            return;
                        }
                        
                        // Plays by name in the item's category; the last argument is 0 for Bgm and
                        // 1 for every other category.
                        this.Play(d.AudioCategory, d.Name, 1.0f, null,
                                  d.AudioCategory == AudioCategories.Bgm ? 0 : 1).FireAndForget();
                    }));

            DataContextDisposables.Add(
                _voiceListView.ItemClicked
                    .Subscribe((TestResourcesAudioContentModel d) =>
                    {
                        // The same null rule applies to voice, which stops the voice instead of
                        // playing one.
                        if (d.ResourceInfo == null)
                        {
                            this.StopVoice();
                            return;
                        }
                        
                        this.PlayVoice(d.Name);
                    }));

            DataContextDisposables.Add(_voiceCharacterPathSubmitButton.Click.Subscribe(_ =>
            {
                // Uses the model captured at binding time, not whatever ViewModel holds when the
                // button is clicked.
                value.SetVoiceCharacterPath(_voiceCharacterPathInputField.text);
            }));
        }

        /// <summary>
        /// Each setter only forwards the array to its list's DataContext; a null from the
        /// ViewModel?. calls is passed through unchanged.
        /// </summary>
        private void SetHeroActorDramas(TestResourcesDramaContentModel[] value)
        {
            _heroActorListView.DataContext = value;
        }

        private void SetNpcActorDramas(TestResourcesDramaContentModel[] value)
        {
            _npcActorListView.DataContext = value;
        }

        private void SetTextureImageDramas(TestResourcesDramaContentModel[] value)
        {
            _textureImageListView.DataContext = value;
        }

        private void SetEffectImageDramas(TestResourcesDramaContentModel[] value)
        {
            _effectImageListView.DataContext = value;
        }

        private void SetBgmContentModels(TestResourcesAudioContentModel[] value)
        {
            _bgmListView.DataContext = value;
        }

        private void SetSeContentModels(TestResourcesAudioContentModel[] value)
        {
            _seListView.DataContext = value;
        }

        private void SetVoiceContentModels(TestResourcesAudioContentModel[] value)
        {
            _voiceListView.DataContext = value;
        }

        /// <summary>
        /// 演出を再生する
        /// </summary>
        /// <param name="dramaMaster">演出マスタデータ</param>
        private Task ShowDramaAsync(DramaMaster dramaMaster)
        {
            // The navigation token is passed down to every PlayDramaAsync call in the iterator.
            var ct = this.GetNavigationToken();
            // Wraps the iterator as a coroutine so the click handler can treat the whole sequence
            // as a Task.
            return TaskHelper.StartCoroutine(ShowDramaIterator(dramaMaster, ct));
        }

        /// <summary>
        /// 演出再生
        /// </summary>
        /// <param name="dramaMaster">演出マスタデータ</param>
        /// <param name="ct">キャンセルトークン</param>
        private IEnumerator ShowDramaIterator(DramaMaster dramaMaster, CancellationToken ct)
        {
            // Not awaited, so the first drama starts while the grayout is still fading in.
            _grayoutCanvasGroup.FadeAsync(1.0f, 0.2f).FireAndForget();

            // The DramaManager is fetched from the data bag on every playback.
            var dramaManager = this.GetDataBagValue<DramaManager>();

            // 演出合間にはコルーチンが必要になるので Observable には変換できない
            foreach (var drama in dramaMaster.Dramas)
            {
                // Each yield waits for one drama to finish before the next begins, in the order of
                // dramaMaster.Dramas.
                yield return dramaManager.PlayDramaAsync(drama, ct);
            }

            // Reached only after every drama in the loop has finished; the 0.0f second argument
            // drops the grayout at once.
            _grayoutCanvasGroup.FadeAsync(0.0f, 0.0f).FireAndForget();
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first return button click, with ct passed through to ToFirstTask.
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
