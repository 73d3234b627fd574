// Stand-in for the Google Mobile Ads SDK: the event-args and request types its ad loader interface names.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class AdRequest
    {
    }
}
