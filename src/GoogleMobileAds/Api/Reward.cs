/*
 * Reward event data holding the reward's type and amount.
 */
namespace GoogleMobileAds.Api
{
    public class Reward : System.EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
