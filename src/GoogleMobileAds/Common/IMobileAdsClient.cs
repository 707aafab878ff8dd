/*
 * Contract for initializing the ads SDK with an app ID and for setting the app's volume and mute
 * state.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
