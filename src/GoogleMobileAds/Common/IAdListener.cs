/*
 * Callbacks an ad client raises to report loading, load failure, opening, closing, closed and
 * leaving the app.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
