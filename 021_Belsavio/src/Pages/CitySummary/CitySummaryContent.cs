/*
 * Renders one summary row: an icon for a parameter code, a name text and a value text.
 */
namespace Belsavio.Pages.CitySummary
{
    using Belsavio.DataModels;
    using Belsavio.ResourceModel;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using GeneratedCommon.Tasks;
    using AssetConsumerExtensions = Belsavio.ResourceModel.AssetConsumerExtensions;

    public class CitySummaryContent : CommonView, IComposite, IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _valueText;

        /// <summary>
        /// The icon variation defaults to Normal when the caller leaves it out.
        /// </summary>
        public void SetSummary(ParameterCode code, string name, string value, ParameterIcon.IconVariation iconVariation = ParameterIcon.IconVariation.Normal)
        {
            // The icon loads asynchronously and is not awaited, so the two texts below are set at
            // once and the icon shows up when its load finishes.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), code, iconVariation).FireAndForget();
            _nameText.text = name;
            _valueText.text = value;
        }
    }
}
