/// <summary>
/// Enumerations for ad-network queue order, native and banner ad kinds, AdMob banner sizes and
/// analytics providers, each with a fixed integer code.
/// </summary>
public enum AdNetworkQueueType{RoundRobin = 1, Priority = 2}

public enum NativeAds{ADMOBNATIVEAD = 27}

public enum AdNetworkTypeBanner{ADMOBBANNER = 28}

public enum AdmobBannerSize{Banner = 1, MediumRectangle = 2, IABBanner = 3, Leaderboard = 4, SmartBanner = 5}

public enum Analytics{NoAnalytics = 0, Google = 16, Flurry = 17}

public enum CAAnalytics{FireBaseAnalytics = 1, GoogleAnalytics = 2, FlurryAnalytics = 3}
