using System;

/// <summary>
/// Shared version information across all FENVOZO assemblies.  See also PluginVersion class.
/// </summary>
internal static class SharedVersion
{
    /// <summary>Version of the Shared* files.</summary>
    public const string Version = "1.0.8.0";

    /// <summary>The AssemblyProduct (product name) for all assemblies.</summary>
    public const string ProductName = "FENVOZO Shared Components";

    /// <summary>The AssemblyProduct (product name) for EPI Builder assemblies.</summary>
    public const string ProductNameEPIBuilder = "EPI Builder";

    /// <summary>The AssemblyCompany for all assemblies.</summary>
    public const string CompanyName = "CalveRio Systems, Inc.";

    /// <summary>The AssemblyCopyright string for all assemblies.</summary>
    public const string Copyright = "Copyright © 2008-2014 CalveRio Systems, Inc.";

    /// <summary>The AssemblyTrademark string for all assemblies.</summary>
    public const string Trademark = "";

    /// <summary>The AssemblyTrademark string for EPI Builder assemblies and plugins.</summary>
    public const string TrademarkEPIBuilder = "EPI Builder is a trademark of CalveRio Systems, Inc."; 

    /// <summary>The AssemblyConfiguration string for all assemblies.</summary>
    public const string BuildConfiguration = "Release";
}
