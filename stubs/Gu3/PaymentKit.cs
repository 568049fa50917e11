// Stand-in for the gu3 billing kit: no store is reached, so product queries fail and every purchase fails.
using System.Collections.Generic;

namespace gu3.Payment
{
    public interface IPaymentListener
    {
        void OnSetupSucceeded(string message);
        void OnSetupFailed(string message);
        void OnUpdateProductDetails(ProductContainer products);
        void OnQueryInventoryFailed(string message);
        void OnPurchaseSucceeded(PurchaseContainer purchaseContainer);
        void OnPurchaseFailed(string message);
        void OnPurchaseCanceled(string message);
        void OnPurchaseAlreadyOwned(string message);
        void OnPurchaseDeferred(string message);
        void OnPurchaseFinished(bool isSuccess);
    }

    public class Product
    {
        public string id;
        public string currency;
        public string localizedDescription;
        public string localizedPrice;
        public string localizedTitle;
        public double price;
    }

    public class ProductContainer
    {
        public Product[] Contents;
    }

    public class Purchase
    {
        public string productId;
        public string orderId;
        public string data;
        public string androidSignature;
    }

    public class MetaPurchase
    {
        public bool iOSDeprecatedReceipt;
        public string iOSStoreReceipt;
    }

    public class PurchaseContainer
    {
        public Purchase[] Contents;
        public MetaPurchase Meta;
    }

    public static class PaymentKit
    {
        const string NoStore = "no store";
        static readonly HashSet<string> _failed = new HashSet<string>();

        public static IPaymentListener EventListener { get; set; }

        public static void InitAndroid(string publicKey)
        {
            EventListener?.OnSetupSucceeded("");
        }

        public static void RequestProductDetails(string[] productIds)
        {
            EventListener?.OnQueryInventoryFailed(NoStore);
        }

        public static void StartPayment(string productId)
        {
            lock (_failed) _failed.Add(productId);
            EventListener?.OnPurchaseFailed(NoStore);
        }

        public static bool IsProductPurchaseFailed(string productId)
        {
            lock (_failed) return _failed.Contains(productId);
        }

        // No purchase is ever pending, so there is nothing to resume or finish.
        public static void ResumePayment() { }

        public static void FinishPaymentTransaction(string orderId) { }
    }
}
