/*
 * Gender values; Unknown is zero, so an unset field defaults to it.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
