using UnityEngine;

/// <summary>
/// Device facts that the server requests carry.
/// </summary>
public static class ServerRequestManager
{
    /// <summary>
    /// The device's unique id; an empty string where the device gives none, never null.
    /// </summary>
    public static string GetSafeDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier ?? string.Empty;
    }
}
