using UnityEngine;
using Belsavio.DataModels;
using GeneratedCommon.Data;

namespace Belsavio.Common.Thumbnail
{
    /// <summary>
    /// Shared view-model data for thumbnails: the quantity display mode, the quantity and the color
    /// transition. Mode and quantity are fixed at construction.
    /// </summary>
    public abstract class ThumbnailContentModelBase : BindableBase
    {
        public enum ColorTransitionType
        {
            Enabled,
            Disabled,
            GrayoutEnabled, //背景を暗くした上でEnabled扱いにするが、操作はできない表示
            GrayoutDisabled, //背景を暗くした上でDisabled扱いにするが、操作はできない表示
            WhiteToRed,
            WhiteToWhite,
            None,
            Event,
            Transition,
        }

        public ThumbnailContentModelBase(QuantityDisplayMode displayMode, long quantity)
        {
            DisplayMode = displayMode;
            Quantity = quantity;
        }

        public QuantityDisplayMode DisplayMode { get; private set; }
        public long Quantity { get; private set; }

        /// <summary>
        /// The setter raises no change notification, so views read it only when they rebind.
        /// </summary>
        public ColorTransitionType ColorTransition
        {
            get { return _colorTransition; }
            set
            {
                _colorTransition = value;
            }
        }

        private ColorTransitionType _colorTransition;
    }
}
