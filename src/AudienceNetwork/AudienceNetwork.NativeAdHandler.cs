/*
 * A callback that reports, as a single bool, whether native ad validation succeeded.
 */
using AudienceNetwork;
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
