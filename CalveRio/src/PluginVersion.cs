using System;

/// <summary>
/// Shared version data for EPI Builder plugins.
/// </summary>
internal static class PluginVersion
{
    /// <summary>This plugin's version.</summary>
    public const string Version = "6.9.93.0";
}
