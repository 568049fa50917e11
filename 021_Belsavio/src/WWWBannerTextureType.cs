namespace Belsavio
{
    /// <summary>
    /// The kind of a banner loaded from the Banner assets; its name is the folder of the image.
    /// </summary>
    public enum WWWBannerTextureType
    {
        Announcement,
        ChargeCoinShop,
        ChargeCoinShopModeButton,
        DocumentItem,
        EquipmentSeries,
        RankingEvent,
        Report,
    }
}
