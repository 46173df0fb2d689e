using UnityEngine;

/// <summary>
/// Settings shared by the SC framework.
/// </summary>
public static class SCGameBase
{
    /// <summary>
    /// Logs the framework's debug lines (SCTouchButton2D's clicks); on in a debug build.
    /// </summary>
    public static bool debug = Debug.isDebugBuild;
}
