namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A successful purchase result. This is used with
    /// <see cref="IDefaultInAppPurchaseProcessor.ProcessCompletedInAppPurchase"/>.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product ID. This is an ID used to identify your product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// This finalizes the purchase.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// A custom in-app purchase. This is used with <see cref="ICustomInAppPurchaseProcessor"/>.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product ID. This is an ID used to identify your product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the <see cref="PurchaseResolutionType"/> of this purchase.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// The type of resolution to record for a given <see cref="ICustomInAppPurchase"/>.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The in-app purchase failed to process.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The in-app purchase succeeded in processing.
        /// </summary>
        Success,

        /// <summary>
        /// The in-app purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The in-app purchase was an invalid product.
        /// </summary>
        InvalidProduct
    }

    /// <summary>
    /// The default processor for in-app purchase events.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        /// <param name="result">The result of the purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether a given SKU is a valid purchase.
        /// </summary>
        /// <param name="sku"> The SKU of the desired inapp product
        /// to determine whether valid. </param>
        /// <returns><c>true</c> if this sku is a valid purchase; otherwise, <c>false</c>.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The android public key used to validate purchases.
        /// </summary>
        string AndroidPublicKey { get; }

    }

    /// <summary>
    /// Processor for custom in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Used to designate custom in-app purchases.
        /// </summary>
        /// <param name="purchase">An in-app product to handle.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
