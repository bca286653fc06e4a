namespace GoogleMobileAds.Api
{
    // Contains information about the product of an in-app purchase.
    public interface ICustomInAppPurchase
    {
        // Retrieves product ID of SKU.
        string ProductId { get; }

        // Resolve the in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    } // ICustomInAppPurchase

    // Interface for in-app purchases
    public interface ICustomInAppPurchaseProcessor
    {
        // Processes in-app purchases.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    } // ICustomInAppPurchaseProcessor

    // Interface for default in-app purchase - valid purchases call.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Processes in-app purchases.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Given an item, returns whether or not the user should receive that item
        bool IsValidPurchase(string sku);

        // provides the public key for a developer
        string AndroidPublicKey { get; }
    } // IDefaultInAppPurchaseProcessor

    // Contains information about the product of an in-app purchase.
    public interface IInAppPurchaseResult
    {
        // Retrieves product ID of SKU.
        string ProductId { get; }

        // Finish the in-app purchase.
        void FinishPurchase();
    } // IInAppPurchaseResult

    // Resolution type passed back to the Google Mobile Ads app from game code.
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    } //PurchaseResolutionType
}  // namespace GoogleMobileAds.Api
