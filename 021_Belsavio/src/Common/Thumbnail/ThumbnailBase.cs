/*
 * Fills one thumbnail slot for many kinds of game data: a main image, an optional grade frame, a
 * level badge, a variation caption and a quantity label. Subclasses call the SetThumbnail
 * overloads and Set*Thumbnail methods when their view model changes. Each setter first calls
 * CreateSetThumbnailCt, which cancels the token shared by the previous setter's image, grade and
 * level loads, so a slot refilled quickly ends up showing only the newest content. Setters load a
 * sprite when the graphic is exactly an Image; otherwise they load a texture or skip the image.
 * Clear cancels pending loads and blanks the slot, and SetColorTransition swaps the button's color
 * block only when the requested style changes.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using WelneLio.Timeline;
using Term = I2.Loc.ScriptLocalization;
using Color = UnityEngine.Color;

namespace Belsavio.Common.Thumbnail
{
    /// <summary>
    /// サムネイル基底
    /// </summary>
    public class ThumbnailBase : CommonTangible, IComposite, IAssetConsumer
    {
        /// <summary>
        /// 資源のグレードに使われているグレードスプライトのタイプ
        /// </summary>
        public enum GradeSpriteType
        {
            /// <summary>一般</summary>
            Common,
            /// <summary>一般の32x32サイズ</summary>
            CommonLarge,
            /// <summary>アイテム</summary>
            Consumable,
            /// <summary>強化素材</summary>
            Enhancer,
            /// <summary>強化素材の32x32サイズ</summary>
            EnhancerLarge,
            /// <summary>強化素材のミニサイズ</summary>
            EnhancerSmall,
            Picture
        }

        /// <summary>
        /// Used for the combined quantity mode: 3 available out of 10 renders as "3/10".
        /// </summary>
        private const string AvailableQuantityPerQuantityFormat = "{0}/{1}";

        #region Component

        /// <summary>
        /// Either an Image, which gets sprites, or a RawImage, which gets textures. Setters pick
        /// the path by testing the exact runtime type.
        /// </summary>
        [SerializeField]
        protected MaskableGraphic _thumbnailImage;
        /// <summary>
        /// Optional; SetGrade does nothing and Clear skips it when unassigned.
        /// </summary>
        [SerializeField]
        protected Image _gradeImage;

        /// <summary>
        /// Optional; SetLevel does nothing when unassigned.
        /// </summary>
        [SerializeField]
        protected Image _levelImage;

        /// <summary>
        /// Caption under the image, such as an amount, duration or percentage from
        /// GetVariationText. The treasure box setter and Clear empty it.
        /// </summary>
        [SerializeField]
        protected Text _variationText;
        /// <summary>
        /// Shows "x" counts or "available/total". Every writer checks it for null first.
        /// </summary>
        [SerializeField]
        protected Text _quantityText;

        /// <summary>
        /// Passed to the grade and level sprite loaders to choose which sprite set this slot uses.
        /// </summary>
        [SerializeField]
        protected GradeSpriteType _type;

        private AdvancedButton _button;

        /// <summary>
        /// Looked up lazily and cached. If the object has no AdvancedButton, the lookup repeats on
        /// each access and SetColorTransition returns early.
        /// </summary>
        protected AdvancedButton Button
        {
            get
            {
                if (_button == null)
                {
                    _button = GetComponent<AdvancedButton>();
                }
                return _button;
            }
        }

        /// <summary>
        /// Last style applied by SetColorTransition. It starts at the enum's first value, Enabled,
        /// so a first request for Enabled changes nothing and the button keeps its inspector
        /// colors.
        /// </summary>
        private ThumbnailContentModelBase.ColorTransitionType _colorTransitionType;

        private static ColorBlock EnabledColors = AdvancedButton.DefaultColors;
        /// <summary>
        /// Normal, highlighted and pressed share the same 0.5 gray, so a disabled thumbnail shows
        /// no visual change across pointer states. A fadeDuration of 0 makes the switch instant.
        /// </summary>
        private static ColorBlock DisabledColors = new ColorBlock()
        {
            normalColor = new Color(0.5f,0.5f,0.5f),
            highlightedColor = new Color(0.5f, 0.5f, 0.5f),
            pressedColor = new Color(0.5f, 0.5f, 0.5f),
            disabledColor = new Color(0.3f, 0.3f, 0.3f),
            colorMultiplier = 1,
            fadeDuration = 0.0f
        };

        /// <summary>
        /// The grayed-out but enabled style reuses the button's own gray preset.
        /// </summary>
        private static ColorBlock GrayoutEnabledColors = AdvancedButton.GrayoutColors;

        /// <summary>
        /// A darker 0.3 gray for every state, used when the thumbnail is both grayed out and
        /// disabled.
        /// </summary>
        private static ColorBlock GrayoutDisabledColors = new ColorBlock()
        {
            normalColor = new Color(0.3f, 0.3f, 0.3f),
            highlightedColor = new Color(0.3f, 0.3f, 0.3f),
            pressedColor = new Color(0.3f, 0.3f, 0.3f),
            disabledColor = new Color(0.3f, 0.3f, 0.3f),
            colorMultiplier = 1,
            fadeDuration = 0.0f
        };

        #endregion

        #region Method

        /// <summary>
        /// Source behind the token of the most recent setter. It is replaced on each
        /// CreateSetThumbnailCt, and Clear cancels it and then drops it.
        /// </summary>
        private CancellationTokenSource _setThumbnailCts;
        
        /// <summary>
        /// Cancels the previous setter's token, then links a new one to both the caller's token and
        /// CancelOnUnsubscribed. The result is cancelled when any of three things fires: the
        /// caller's token, CancelOnUnsubscribed, or the next setter or Clear on this slot. A setter
        /// calls this once and shares the token among its image, grade and level loads so they all
        /// stop together.
        /// </summary>
        private CancellationToken CreateSetThumbnailCt(CancellationToken ct = default(CancellationToken))
        {
            if (_setThumbnailCts != null)
            {
                _setThumbnailCts.Cancel();
            }
            _setThumbnailCts = CancellationTokenSource.CreateLinkedTokenSource(ct, CancelOnUnsubscribed);
            return _setThumbnailCts.Token;
        }

        #region Sgucutre specific methods

        /// <summary>
        /// 消耗品のサムネイルを設定します
        /// </summary>
        /// <param name="consumableMaster"></param>
        /// <param name="mode"></param>
        /// <param name="quantity">所持量</param>
        public void SetThumbnail(ConsumableMaster consumableMaster, QuantityDisplayMode mode, long quantity)
        {
            // Image, grade and caption are filled first. The quantity is only written afterwards,
            // so in Hidden mode the quantity label keeps whatever it showed before.
            SetThumbnail(consumableMaster);

            if (mode != QuantityDisplayMode.Hidden)
            {
                SetQuantity(quantity);
            }
        }

        /// <summary>
        /// 消耗品のサムネイルを設定します
        /// </summary>
        /// <param name="consumableMaster"></param>
        public void SetThumbnail(ConsumableMaster consumableMaster)
        {
            var variationText = GetVariationText(consumableMaster);
            var imageId = consumableMaster.Info.ImageId;

            var ct = CreateSetThumbnailCt();
            // Consumable thumbnails are loaded only as sprites, through an Image.
            var image = this._thumbnailImage as Image;
            image.SetConsumableThumbnailAsync(this.GetAssetManager(), imageId, ct);
            // The grade load uses the same token, so a later setter cancels it together with the
            // image load.
            SetGrade(consumableMaster.DisplayGrade, ct);

            _variationText.text = variationText;
        }

        /// <summary>
        /// Builds the caption from the consumable's value record by switching on its Discriminator
        /// and casting to the matching subtype. A null value, or a discriminator not listed below,
        /// yields an empty string, which blanks the caption.
        /// </summary>
        private static string GetVariationText(ConsumableMaster consumableMaster)
        {
            var value = consumableMaster.ValueMaster;
            var variationText = string.Empty;

            if (value != null)
            {
                switch (value.Discriminator)
                {
                    case ConsumableValueMasterType.Acquisition:
                        {
                            var acquisition = (ConsumableValueMasterAcquisition)value;
                            // The amount granted, formatted with ToSeparateString.
                            variationText = acquisition.Quantity.ToSeparateString();
                            break;
                        }

                    case ConsumableValueMasterType.Boost:
                        {
                            var boost = (ConsumableValueMasterBoost)value;
                            // The effect length in seconds becomes a TimeSpan formatted by
                            // FormatConsumable; all three branches below reuse it.
                            var durationStr = TimeSpan.FromSeconds(boost.EffectSeconds).FormatConsumable();

                            // Fixed boosts show only the duration, even when a
                            // percentage is set.
                            if (consumableMaster.Code.Type == ConsumableType.FixedBoost)
                            {
                                variationText = durationStr;
                            }
                            else if (boost.Percentage.HasValue)
                            {
                                // Non-fixed boosts with a percentage fill the localized format
                                // with the duration as the first argument and the converted ratio
                                // as the second.
                                variationText = string.Format(Term.TermDefinition_Consumable.BoostThumbnailVariationTextFormat, durationStr, boost.Percentage.Value.GainToRatio());
                            }
                            else
                            {
                                variationText = durationStr;
                            }
                            break;
                        }

                    case ConsumableValueMasterType.MarchShortening:
                        {
                            var shortening = (ConsumableValueMasterMarchShortening)value;
                            // GainToRatio gives a multiplier. Subtracting 1 leaves only the gain,
                            // and "0%" multiplies by 100 and rounds. For example, a multiplier of
                            // 1.25 becomes 0.25 and prints "25%".
                            variationText = (shortening.ShorteningRatio.GainToRatio() - 1).ToString("0%");
                            break;
                        }

                    case ConsumableValueMasterType.Shortening:
                        {
                            var shortening = (ConsumableValueMasterShortening)value;
                            // The time cut from a timer, shown as a formatted duration.
                            variationText = TimeSpan.FromSeconds(shortening.ShorteningSeconds).FormatConsumable();
                            break;
                        }

                    case ConsumableValueMasterType.CaptureDummyValiant:
                        {
                            var captureDummyValiant = (ConsumableValueMasterCaptureDummyValiant)value;
                            // The localized format receives the formatted effect duration as the
                            // first argument and the level as the second.
                            variationText = string.Format(Term.TermDefinition_ThumbnailBase.BoostThumbnailDummyValiantFormat,
                                TimeSpan.FromSeconds(captureDummyValiant.EffectSeconds).FormatConsumable(),
                                captureDummyValiant.Level);
                            break;
                        }

                    case ConsumableValueMasterType.DummyAllianceHelp:
                        {
                            var dummyAllianceHelp = (ConsumableValueMasterDummyAllianceHelp)value;
                            // Shows only the effect duration.
                            variationText = TimeSpan.FromSeconds(dummyAllianceHelp.EffectSeconds).FormatConsumable();
                            break;
                        }
                }
            }

            return variationText;
        }

        /// <summary>
        /// 装備のサムネイルを設定します
        /// </summary>
        /// <param name="equipment"></param>
        /// <param name="mode"></param>
        /// <param name="quantity"></param>
        public void SetThumbnail(Equipment equipment, QuantityDisplayMode mode = QuantityDisplayMode.Hidden, long quantity = 1)
        {
            // One token is shared by the image, grade and level loads below.
            var ct = CreateSetThumbnailCt();
            var imageId = equipment.ImageId;
            // This is an exact type comparison: only a plain Image takes the sprite path, and any
            // other graphic is cast to RawImage and given a texture.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetEquipmentThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            else
            {
                var image = this._thumbnailImage as RawImage;
                image.SetEquipmentTextureAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            SetGrade(equipment.Grade, ct);

            // A missing decoration level counts as 0, and the level sprite is set only when the
            // level is above zero. Otherwise a level image left from an earlier thumbnail is
            // hidden.
            var level = equipment.EquipmentMaster.Info.DecorationLevel ?? 0;
            if (level > 0)
            {
                SetLevel(level, ct);
            }
            else
            {
                _levelImage.SetSprite(null, false);
            }

            // Mode and quantity default to Hidden and 1, so callers that pass neither leave the
            // label untouched.
            if (mode != QuantityDisplayMode.Hidden)
            {
                SetQuantity(quantity);
            }
        }

        /// <summary>
        /// 強化素材のサムネイルを設定します
        /// </summary>
        /// <param name="enhancer"></param>
        /// <param name="mode"></param>
        /// <param name="isAlwaysShowQuantity"></param>
        public void SetThumbnail(Enhancer enhancer, QuantityDisplayMode mode = QuantityDisplayMode.Hidden, bool isAlwaysShowQuantity = false)
        {
            var ct = CreateSetThumbnailCt();
            var imageId = enhancer.EnhancerMaster.Info.ImageId;
            // Same sprite-or-texture split as the equipment setter, using the enhancer loaders.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetEnhancerThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            else
            {
                var image = this._thumbnailImage as RawImage;
                image.SetEnhancerTextureAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            SetGrade(enhancer.Grade, ct);

            // Enhancers go through the IStackable overload, which shows the held or the available
            // count depending on the mode.
            SetQuantity(enhancer, mode, isAlwaysShowQuantity);
        }


        /// <summary>
        /// 強化素材のサムネイルを設定します
        /// </summary>
        /// <param name="slot"></param>
        public void SetThumbnail(EnhancerSlot slot)
        {
            // A slot uses the small enhancer sprite; no quantity, caption or level is written for
            // it.
            var ct = CreateSetThumbnailCt();
            var imageId = slot.Enhancer.Item.EnhancerMaster.Info.ImageId;
            // 材料は必ず Image なので as のキャストでOK
            var image = this._thumbnailImage as Image;
            image.SetEnhancerSmallThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            SetGrade(slot.Enhancer.Item.Grade, ct);
        }

        /// <summary>
        /// 素材のサムネイルを設定します
        /// </summary>
        /// <param name="material"></param>
        /// <param name="mode"></param>
        /// <param name="isAlwaysShowQuantity"></param>
        public void SetThumbnail(DataModels.Material material, QuantityDisplayMode mode, bool isAlwaysShowQuantity = false)
        {
            var ct = CreateSetThumbnailCt();
            var imageId = material.MaterialMaster.Info.ImageId;
            // Same sprite-or-texture split as the equipment setter, using the material loaders.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetMaterialThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            else
            {
                var image = this._thumbnailImage as RawImage;
                image.SetMaterialTextureAsync(
                    this.GetAssetManager(),
                    imageId,
                    ct);
            }
            SetGrade(material.DisplayGrade, ct);

            // The quantity comes from the material itself through the IStackable overload.
            SetQuantity(material, mode, isAlwaysShowQuantity);
        }

        /// <summary>
        /// パラメータのサムネイルを設定します
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="mode"></param>
        public void SetThumbnail(ParameterIndexedValue parameter, QuantityDisplayMode mode = QuantityDisplayMode.Quantity)
        {
            // Parameters render only into an Image. With any other graphic this method changes
            // nothing, because the token is created only inside this branch.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetResourceThumbnailAsync(
                    this.GetAssetManager(),
                    parameter.Code,
                    CreateSetThumbnailCt());

                if (mode != QuantityDisplayMode.Hidden)
                {
                    // isAlwaysShowQuantity is true, so a value of 1 or less still gets an "x"
                    // label.
                    SetQuantity(parameter.Value, true);
                }
            }
        }

        /// <summary>
        /// 宝箱のサムネイルを設定します
        /// </summary>
        public void SetThumbnail(TreasureBoxMaster treasureBoxMaster, QuantityDisplayMode mode, long quantity)
        {
            var ct = CreateSetThumbnailCt();
            // The image is loaded only into an Image, but the grade is set either way with the
            // same token.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetTreasureBoxThumbnailAsync(
                    this.GetAssetManager(),
                    treasureBoxMaster.Info.ImageId,
                    ct);
            }
            SetGrade(treasureBoxMaster.DisplayGrade, ct);

            if (mode != QuantityDisplayMode.Hidden)
            {
                SetQuantity(quantity);
            }

            // Clears any caption left from an earlier consumable, since treasure boxes have no
            // variation text.
            if (_variationText != null)
            {
                _variationText.text = string.Empty;
            }
        }

        /// <summary>
        /// ユニオンギフトのサムネイルを設定します
        /// </summary>
        /// <param name="allianceGiftImageId"></param>
        /// <param name="quantity"></param>
        public void SetAllianceGiftThumbnail(int allianceGiftImageId, long quantity)
        {
            // Alliance gifts reuse the treasure box image loader with their own image id and
            // always use grade 1.
            var ct = CreateSetThumbnailCt();
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetTreasureBoxThumbnailAsync(
                    this.GetAssetManager(),
                    allianceGiftImageId,
                    ct);
            }
            // Always called here, so a gift quantity above 1 shows and a quantity of 1 or less
            // blanks the label.
            SetQuantity(quantity);
            SetGrade(1, ct);
        }

        /// <summary>
        /// ユーザアイコンのサムネイルを設定します
        /// </summary>
        /// <param name="userIconImageId"></param>
        /// <param name="ct"></param>
        public void SetUserIconThumbnail(int userIconImageId, CancellationToken ct)
        {
            // The caller's token is linked into the new one, so either cancelling it or starting
            // another setter cancels the load. No grade or quantity is touched.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetUserThumbnailAsync(
                    this.GetAssetManager(),
                    userIconImageId,
                    CreateSetThumbnailCt(ct));
            }
        }

        /// <summary>
        /// ユニオンエンブレム、ダミーボス用画像のサムネイルを設定します
        /// </summary>
        /// <param name="allianceIconImageId"></param>
        /// <param name="ct"></param>
        public void SetAllianceIconThumbnail(int allianceIconImageId, CancellationToken ct)
        {
            // Links the caller's token the same way as the user icon setter.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetAllianceSymbolAsync(
                    this.GetAssetManager(),
                    allianceIconImageId,
                    CreateSetThumbnailCt(ct));
            }
        }

        /// <summary>
        /// 称号栄誉章のサムネイルを設定します。
        /// </summary>
        /// <param name="titleOutline">称号あるいは栄誉章アウトライン</param>
        public void SetMemorialTitleThumbnail(MemorialTitleOutline titleOutline)
        {
            // This loader receives the whole outline rather than an image id.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetMemorialTitleIconAsync(
                    this.GetAssetManager(),
                    titleOutline,
                    CreateSetThumbnailCt());
            }
        }

        /// <summary>
        /// 設定中の称号のサムネイルを設定します。
        /// </summary>
        public void SetEffectiveTitleThumbnail(int imageId)
        {
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetEffectiveTitleIconAsync(
                    this.GetAssetManager(),
                    imageId,
                    CreateSetThumbnailCt());
            }
        }

        /// <summary>
        /// 解放したいヒーローのサムネイルを設定します。
        /// </summary>
        public void SetHeroUnlockThumbnail(int imageId)
        {
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetHeroUnlockThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    CreateSetThumbnailCt());
            }
        }

        /// <summary>
        /// 解放したいサブストーリーのサムネイルを設定します。
        /// </summary>
        public void SetSubStoryUnlockThumbnail(int imageId)
        {
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;

                // Sub-story unlocks load through the small hero thumbnail loader.
                image.SetHeroSmallThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    CreateSetThumbnailCt());
            }
        }

        /// <summary>
        /// システムのサムネイルを設定します。
        /// </summary>
        public void SetSystemThumbnail(int imageId)
        {
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetSystemThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    CreateSetThumbnailCt());
            }
        }

        /// <summary>
        /// フィールドボスのサムネイルを設定します。
        /// </summary>
        public void SetFieldBossThumbnail(int imageId)
        {
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetFieldBossThumbnailAsync(
                    this.GetAssetManager(),
                    imageId,
                    CreateSetThumbnailCt());
            }
        }

        #endregion

        #region Common methods

        /// <summary>
        /// プレゼント系(ReceivablePresent, ConsumableQuantity, RewardPlanCommonの基底クラス、RewardPlanSelectableの一部)の画像Showを行った上で、簡易表示括弧付き所持量を設定します。
        /// </summary>
        protected void SetRewardPlanTypeImageThumbnail(RewardPlanType type, long quantity)
        {
            // The quantity is written only when the slot is an Image, after the reward type image
            // load starts. Grade and caption are not touched.
            if (this._thumbnailImage.GetType() == typeof(UnityEngine.UI.Image))
            {
                var image = this._thumbnailImage as Image;
                image.SetRewardPlanTypeThumbnailAsync(this.GetAssetManager(), type, CreateSetThumbnailCt());
                SetQuantity(quantity);
            }
        }

        /// <summary>
        /// グレードを設定します
        /// </summary>
        /// <param name = " grade " > グレード</param>
        /// <param name = " ct " ></param>
        protected virtual void SetGrade(int grade, CancellationToken ct)
        {
            // Slots without a grade frame skip grade loading entirely.
            if (_gradeImage == null)
            {
                return;
            }

            _gradeImage.SetThumbnailGradeSpriteAsync(this.GetAssetManager(), grade, ct, _type);
        }

        /// <summary>
        /// 強化値を設定します
        /// </summary>
        /// <param name="level"></param>
        protected virtual void SetLevel(int level, CancellationToken ct)
        {
            // Slots without a level badge skip level loading entirely.
            if (_levelImage == null)
            {
                return;
            }

            _levelImage.SetThumbnailLevelSpriteAsync(this.GetAssetManager(), level, ct, _type);
        }

        /// <summary>
        /// 所持量を設定します
        /// </summary>
        /// <param name="quantity">所持量</param>
        /// <param name="isAlwaysShowQuantity">1以下でも数量を表示しておくかどうか</param>
        protected virtual void SetQuantity(long quantity, bool isAlwaysShowQuantity = false)
        {
            if (_quantityText != null)
            {
                // A count above 1, or any count when forced, shows as "x" followed by the
                // separated number; otherwise the label is emptied. For example, 1 gives an empty
                // label, while 0 with isAlwaysShowQuantity gives an "x" label.
                _quantityText.text = (quantity > 1 || isAlwaysShowQuantity) ? "x" + quantity.ToSeparateString() : string.Empty;
            }
        }

        /// <summary>
        /// QuantityDisplayModeに合わせてプレートの所持量を設定します。
        /// </summary>
        /// <param name="stackable">所持量</param>
        /// <param name="mode">表示モード</param>
        /// <param name="isAlwaysShowQuantity">1以下でも数量を表示しておくかどうか</param>
        protected virtual void SetQuantity(IStackable stackable, QuantityDisplayMode mode, bool isAlwaysShowQuantity = false)
        {
            // Hidden returns before touching the label, so earlier text remains.
            if (mode == QuantityDisplayMode.Hidden)
            {
                return;
            }

            if (_quantityText != null)
            {
                // Stays null when the count is too small or the mode matches no case, and becomes
                // an empty label below.
                string quantityText = null;
                
                switch (mode)
                {
                    case QuantityDisplayMode.Quantity:
                        {
                            var quantity = stackable.Quantity;
                            if (quantity > 1 || isAlwaysShowQuantity)
                            {
                                quantityText = "x" + quantity.ToSeparateString();
                            }
                            break;
                        }

                    case QuantityDisplayMode.AvailableQuantity:
                        {
                            // Uses the count available for use instead of the total held.
                            var quantity = stackable.AvailableQuantity;
                            if (quantity > 1 || isAlwaysShowQuantity)
                            {
                                quantityText = "x" + quantity.ToSeparateString();
                            }
                            break;
                        }

                    // The mode is combined as bit flags. With both flags set, the label shows
                    // available over total; for example, 3 available of 10 gives "3/10". Only the
                    // available count decides whether anything shows.
                    case QuantityDisplayMode.AvailableQuantity | QuantityDisplayMode.Quantity:
                        {
                            var availableQuantity = stackable.AvailableQuantity;
                            if (availableQuantity > 1 || isAlwaysShowQuantity)
                            {
                                quantityText = string.Format(AvailableQuantityPerQuantityFormat, availableQuantity, stackable.Quantity);
                            }
                            break;
                        }
                }

                _quantityText.text = quantityText ?? string.Empty;
            }
        }

        protected void SetColorTransition(ThumbnailContentModelBase.ColorTransitionType type)
        {
            // Skips when there is no button or the style is already applied, so rebinding with the
            // same style leaves the colors alone.
            if (Button == null || _colorTransitionType == type)
            {
                return;
            }

            switch (type)
            {
                case ThumbnailContentModelBase.ColorTransitionType.Disabled:
                    Button.colors = DisabledColors;
                    break;
                case ThumbnailContentModelBase.ColorTransitionType.GrayoutEnabled:
                    Button.colors = GrayoutEnabledColors;
                    break;
                case ThumbnailContentModelBase.ColorTransitionType.GrayoutDisabled:
                    Button.colors = GrayoutDisabledColors;
                    break;
                // Enabled, and every style without its own block such as WhiteToRed or Event,
                // falls back to the default colors.
                case ThumbnailContentModelBase.ColorTransitionType.Enabled:
                default:
                    Button.colors = EnabledColors;
                    break;
            }

            // Recorded only after a change, so the next identical request returns early.
            _colorTransitionType = type;
        }

        #endregion

        // サムネイルを初期状態に戻す
        protected void Clear()
        {
            // Cancels any pending loads and drops the source, so the next CreateSetThumbnailCt
            // starts fresh without cancelling it again.
            if (_setThumbnailCts != null)
            {
                _setThumbnailCts.Cancel();
                _setThumbnailCts = null;
            }

            // The main sprite is removed through an Image.
            var image = this._thumbnailImage as Image;
            image.SetSprite(null, false);
            if (_gradeImage != null)
            {
                // The grade frame is hidden as well as emptied.
                _gradeImage.gameObject.SetActive(false);
                _gradeImage.sprite = null;
            }
            if (_variationText != null)
            {
                _variationText.text = string.Empty;
            }
            if (_quantityText != null)
            {
                _quantityText.text = string.Empty;
            }
        }

        #endregion
    }
}
