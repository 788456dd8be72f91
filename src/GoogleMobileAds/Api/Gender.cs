/*
 * Gender values for an ad request, each with a fixed integer code.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Female = 2,
        Male = 1,
        Unknown = 0
    }
}
