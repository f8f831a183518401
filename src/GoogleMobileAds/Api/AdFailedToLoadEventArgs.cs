namespace GoogleMobileAds.Api
{
    /// Arguments for ad failed to load events handlers.
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }
    }
}
