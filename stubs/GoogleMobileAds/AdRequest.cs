// Stand-in for the ad network's AdRequest and AdSize: the interfaces in src/GoogleMobileAds/Common
// name them; no request goes out, so they carry nothing.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }
}
