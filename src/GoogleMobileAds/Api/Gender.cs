/*
 * Gender choices, with Unknown first so it is the default value.
 */
namespace GoogleMobileAds.Api {
using GoogleMobileAds.Common;

    public enum Gender{ Unknown, Male, Female }
}
