using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for a custom native template ad client.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the CustomNativeTemplate ad's id
        string GetTemplateId();

        // Gets the image asset in the form of a png byte array.
        byte[] GetImageByteArray(string key);

        // Get the list of all available asset names.
        List<string> GetAvailableAssetNames();

        // Gets the text asset for the given key.
        string GetText(string key);

        // Triggers the click event for the UI view for the given resource.
        void PerformClick(string assetName);

        // Records an impression for the native UI view.
        void RecordImpression();
    }
}  // namespace GoogleMobileAds.Common
