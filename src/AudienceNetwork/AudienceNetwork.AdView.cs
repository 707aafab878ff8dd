/*
 * Defines banner placement and size choices plus callback shapes. The public callbacks take no
 * data or an error string; the internal ones add an int unique ID identifying the ad.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }

    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }

    public delegate void FBAdViewBridgeCallback();

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
