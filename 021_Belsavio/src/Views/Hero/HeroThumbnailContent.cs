/*
 * Shows a hero's small thumbnail image and optional level, and opens the hero's profile when a
 * clickable thumbnail is tapped. SetData validates the incoming model, copies its ImageId, Level
 * and Clickable into write-only binding properties, and subscribes the click.
 * SourcePropertyChanged re-applies those three values when the source reports a change.
 * HeroThumbnailContentModel builds the values either from a hero and its owner, or from a template
 * and optional skin with no hero or owner.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using WelneLio.Audio;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Pages;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using Belsavio.Controls;

namespace Belsavio.Views.Hero
{
    /// <summary>
    /// ヒーロー小サムネイルコンテント
    /// - ヒーローサムネイル画像の表示
    /// - サムネイル経由でのヒーロープロフィール詳細画面遷移(クリック)
    /// </summary>
    [DataContextType(typeof(HeroThumbnailContentModel))]
    public class HeroThumbnailContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IProfileNavigatorUser
    {
        // サムネイル画像
        [SerializeField]
        private Image _thumbnailImage;
        // レベル テキスト
        [SerializeField]
        private Text _levelText;
        // ボタン
        [SerializeField]
        private Button _thumbnailButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(HeroThumbnailContentModel); }
        }
        
        private void OnDataInitialized(HeroThumbnailContentModel data)
        {
            // The subscription is kept in DataContextDisposables. Navigation needs both Clickable
            // and an owner; a template-built model has no User, so taps on it play no sound and
            // open nothing.
            DataContextDisposables.Add(Click.Subscribe(_ =>
            {
                if (data.Clickable && data.User != null)
                {
                    // 音
                    this.Play(SoundEffectNames.OkSmall).FireAndForget();
                    // Navigate
                    TaskHelper.StartCoroutine(ShowValiantProfileIterator(data)).FireAndForget();
                }
            }));
        }

        /// <summary>
        /// ヒーロープロフィール詳細画面へ遷移する。
        /// </summary>
        private IEnumerator ShowValiantProfileIterator(HeroThumbnailContentModel data)
        {
            // The profile lookup is cancelled through CancelOnDestroy if this view goes away; the
            // page change itself is left to the navigator, using the returned key and group model.
            var t = this.NavigateValiantProfileAsync(data.User, CancelOnDestroy);
            yield return t;
            if (t.Result.HasTransition)
            {
                var navigator = this.GetNavigator();
                navigator.NavigateAsync(t.Result.Key, t.Result.GroupModel).FireAndForget();
            }
        }

        /// <summary>
        /// 画像ID.
        /// </summary>
        [BindingProperty("ImageId")]
        public int ImageId
        {
            set
            {
                // Each assignment starts a new image load tied to CancelOnUnsubscribed and does
                // not wait for it.
                _thumbnailImage.SetHeroSmallThumbnailAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
            }
        }

        /// <summary>
        /// レベル.
        /// </summary>
        [BindingProperty("Level")]
        public int? Level
        {
            set
            {
                // A null level hides the text object entirely rather than showing an empty string.
                if(value != null)
                {
                    _levelText.gameObject.SetActive(true);
                    _levelText.text = value.Value.ToString();
                }
                else
                {
                    _levelText.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Clickable
        /// </summary>
        [BindingProperty("Clickable")]
        public bool Clickable
        {
            set
            {
                // Only toggles the button's interactivity; the click handler also checks the
                // model's Clickable.
                _thumbnailButton.interactable = value;
            }
        }

        public HeroThumbnailContentModel ViewModel
        {
            get
            {
                return (HeroThumbnailContentModel)DataContext;
            }
        }
        
        protected override void SetData(object source)
        {
            // this == null uses Unity's object equality, which is true once this component is
            // destroyed; a null source leaves the view unchanged.
            if (source == null || this == null) return;
            var data = source as HeroThumbnailContentModel;
            if (data == null)
            {
                // Any non-null source of another type throws before base.SetData runs, so the base
                // never stores it.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Views.Hero.HeroThumbnailContentModel");
            }

            base.SetData(source);
            // Calls the typed overload, which applies all three values and subscribes the click
            // again for the new model.
            SetData(data);
        }

        private void SetData(HeroThumbnailContentModel data)
        {
            this.ImageId = data.ImageId;
            this.Level = data.Level;
            Clickable = data.Clickable;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dataContext = this.DataContext as HeroThumbnailContentModel;
            if (dataContext == null) return;
          }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var dataContext = this.DataContext as HeroThumbnailContentModel;
            if (dataContext == null) return;

            // Only these three names are re-applied, each reading its current value from the data
            // context.
            if (e.PropertyName == "ImageId")
            {
                this.ImageId = dataContext.ImageId;
            }
            if (e.PropertyName == "Level")
            {
                this.Level = dataContext.Level;
            }
            if (e.PropertyName == "Clickable")
            {
                Clickable = dataContext.Clickable;
            }
        }
    }

    /// <summary>
    /// ヒーローサムネイル表示用のview model.
    /// </summary>
    public class HeroThumbnailContentModel
    {
        /// <summary>
        /// Valiant 情報
        /// </summary>
        public Belsavio.DataModels.ValiantInfo Hero { get; private set; }

        /// <summary>
        /// どのユーザーのヒーロー情報なのか
        /// </summary>
        public IUser User { get; private set; }

        /// <summary>
        /// ImageId. ヒーローボタン用のイメージidを設定します
        /// </summary>
        public int ImageId { get; private set; }

        /// <summary>
        /// レベル
        /// </summary>
        public int? Level { get; private set; }

        public bool Clickable { get; private set; }

        public HeroThumbnailContentModel(ValiantInfo hero, IUser user, bool clickable = true, bool isVisibleLevel = true)
        {
            this.Hero = hero;
            this.User = user;

            ImageId = hero.ImageId;
            // Hiding the level stores null, which makes the view hide the level text.
            Level = isVisibleLevel ? (int?)hero.Level : null;
            Clickable = clickable;
        }

        /// <summary>
        /// Builds a thumbnail from a template with no hero or user. The skin's image is used when
        /// skinId is set and overrides it, otherwise the default template's image. A missing
        /// default ImageId throws.
        /// </summary>
        public HeroThumbnailContentModel(ValiantTemplateMaster master, int? skinId, bool clickable)
        {
            // Hero, User and Level stay null here, so the level text is hidden and clicks never
            // navigate.
            ImageId = skinId == null
                            ? master.DefaultTemplate.ImageId.Value
                            : master.GetSkinTemplate(skinId.Value).OverrideTemplate?.ImageId ?? master.DefaultTemplate.ImageId.Value;
            Clickable = clickable;
        }

        public bool IsThumbnailEquals(HeroThumbnailContentModel other)
        {
            // Compares only ImageId, so two different heroes that share an image count as equal,
            // and a null other is never equal.
            return other != null && other.ImageId == ImageId;
        }
    }
}
