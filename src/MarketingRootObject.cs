/*
 * A serializable shape holding a list of app entries, each with one app string.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public struct MarketingRootObject
{
    public List<Apps> Apps;
}

[System.Serializable]
public struct Apps
{
    public string App;
}
