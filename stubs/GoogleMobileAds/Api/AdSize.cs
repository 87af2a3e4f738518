/*
 * Part of the stand-in for the mobile ads plugin: a banner's size, named by the banner client's
 * interface. The game shows no banner.
 */
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
