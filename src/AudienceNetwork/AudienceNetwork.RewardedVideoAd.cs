/*
 * Callback types for rewarded video ads. The internal variants prepend an int unique ID naming the
 * originating ad.
 */
namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback();

    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
