/*
 * Screen edge choice, Top or Bottom, that CreateBannerView takes for banner placement.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
    }

}
