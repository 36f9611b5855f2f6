/*
 * Native ad kinds; CustomTemplate, at 0, is the only one.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
