// Stand-in for the Google Mobile Ads plug-in: UIFooter only names its namespace (using GoogleMobileAds.Api)
// and uses nothing from it, so the namespace is empty.
namespace GoogleMobileAds.Api
{
}
