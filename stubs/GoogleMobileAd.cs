// Stand-in for the ad service's GoogleMobileAd, not rebuilt: it counts what is asked of it and
// shows nothing.
public static class GoogleMobileAd
{
    public static bool IsInited;
    public static int Inits;
    public static int InterstitialsAsked;

    public static void Init()
    {
        IsInited = true;
        Inits++;
    }

    public static void StartInterstitialAd()
    {
        InterstitialsAsked++;
    }
}
