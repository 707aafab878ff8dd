/*
 * Callback types for interstitial ads. The internal variants add an int unique ID identifying
 * which ad instance fired.
 */
namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeCallback();

    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
