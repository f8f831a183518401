namespace GoogleMobileAds.Api
{
    /// Arguments for the onCustomNativeTemplateAdLoaded event.
    public class CustomNativeEventArgs : System.EventArgs
    {
        /// Gets or sets the Native Custom Format Ad which was loaded.
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
