using UnityEngine;

/// <summary>
/// Entry to the platform SDK.
/// </summary>
public class SDKProxy
{
    public static SDKProxy instance = new SDKProxy();

    /// <summary>
    /// The installed build's version name.
    /// </summary>
    public string getVersionName()
    {
        return Application.version;
    }
}
