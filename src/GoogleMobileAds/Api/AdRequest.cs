namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A request for one ad, handed to a client's LoadAd
    /// </summary>
    public class AdRequest
    {
    }
}
