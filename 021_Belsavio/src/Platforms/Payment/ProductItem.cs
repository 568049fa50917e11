namespace Belsavio.Platforms.Payment
{
    /// <summary>
    /// A store product as the store reports it: its id, price and localized texts.
    /// </summary>
    public struct ProductItem
    {
        public string id;
        public string currency;
        public string localizedDescription;
        public string localizedPrice;
        public string localizedTitle;
        public double price;
    }
}
