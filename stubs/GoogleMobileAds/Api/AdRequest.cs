/*
 * Part of the stand-in for the mobile ads plugin: an ad request, made by its Builder. The game asks
 * for an empty one.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
